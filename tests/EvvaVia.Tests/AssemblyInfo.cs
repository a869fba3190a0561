using Xunit;

// The tests show Windows Forms windows; under Mono two test classes painting forms on two threads
// at once crash the test host, so the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
