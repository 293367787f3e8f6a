// The engine stand-in keeps one scene and one Lua state per process: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
