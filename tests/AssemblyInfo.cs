using Xunit;

// WinForms under Mono is not thread-safe: run the tests one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
