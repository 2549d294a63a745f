// The tests share the engine stand-in's static world, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
