// The suite keeps the current project in statics (HiMaxSys.CurrentProjectPath and the like), which
// several parts' tests set: run the tests one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
