/*
 * Returns the payload's plain text. If the state flags pass a masked check, it adjusts the flags
 * for a while, derives key bytes from them, runs the cipher over a buffer and decodes the payload.
 * Otherwise it returns the fallback text.
 */
#pragma warning disable 1591

namespace App
{
	internal partial class EncryptedPayload
	{
		public string DecryptText()
		{
			bool flag = this.c4e11c69eee6062c0b4828b7dc8e9e16f();
			string result;
			try
			{
				// If the masked state bits differ from the expected value, no decryption is done.
				if (((int)this.state & ConstantTable.c175cf38b278255d75b8c14fa0fb5c099(11268)) != ConstantTable.c175cf38b278255d75b8c14fa0fb5c099(11272))
				{
					result = this.fallbackText;
				}
				else
				{
					// The saved flags are put back in the finally block, even when decryption
					// throws.
					FeatureFlags savedState = this.state;
					byte[] buffer;
					byte[] keyBytes;
					try
					{
						if (this.Payload == null)
						{
							result = string.Empty;
						}
						else
						{
							// Bits are cleared and then set, so the key derived below depends on
							// this adjusted state.
							this.state = (FeatureFlags)((int)this.state & ConstantTable.c175cf38b278255d75b8c14fa0fb5c099(11276));
							this.state = (FeatureFlags)((int)this.state | ConstantTable.c175cf38b278255d75b8c14fa0fb5c099(11280));
							buffer = this.cda23ac2dafeacd6e30006ad9f4c3a80d();
							keyBytes = KeyProvider.c98170c64469966f3efe66a87af0f4c48((int)this.state);
							Cipher.c864355bc172f880392f1ee7397b7e91d(keyBytes, buffer, ConstantTable.c175cf38b278255d75b8c14fa0fb5c099(11284));
							// A hash of the header picks which of the two helpers decodes the
							// payload with the buffer.
							result = ((HashUtil.c40a41ce2f31fcef40e7983da45149bf5(this.Header) == ConstantTable.c175cf38b278255d75b8c14fa0fb5c099(11288)) ? HashUtil.c57479d2c94317583d66f27475b0d116b(buffer, this.Payload) : HashUtil.c314e6e96583ab422eee7af499980ed23(buffer, this.Payload));
						}
					}
					finally
					{
						this.state = savedState;
					}
				}
			}
			catch
			{
				// Any exception returns an empty string instead of propagating.
				result = string.Empty;
			}
			return result;
		}
	}
}
