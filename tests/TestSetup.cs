using Xunit;

// The program keeps its state in one UpdateInfoSys instance, and the windows share one display.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
