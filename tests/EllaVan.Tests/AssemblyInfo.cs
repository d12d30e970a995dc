using Xunit;

// The tests drive Windows Forms controls and the shared user settings: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
