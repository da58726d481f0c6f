using Xunit;

// The helpers under test raise static events, so the tests run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
