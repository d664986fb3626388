using Xunit;

// The generated domain model fills its static type maps on first use without a lock, as Visual Studio's
// single UI thread allows; the tests therefore run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
