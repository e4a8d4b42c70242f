using Xunit;

// The game keeps its state in static singletons, as in Unity: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
