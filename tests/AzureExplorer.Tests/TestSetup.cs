using Xunit;

// Forms and the shared storage account are used by many tests, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
