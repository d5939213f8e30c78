using Xunit;

// The UI tests create windows, which go one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
