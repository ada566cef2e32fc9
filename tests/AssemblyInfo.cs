using Xunit;

// The windows tests share one X display, and the connector sets process-wide limits: one test at a
// time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
