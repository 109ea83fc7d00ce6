// Tests swap java.lang.System.out/err and the process environment: run them one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
