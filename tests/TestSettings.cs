using Xunit;

// WinForms and GDI+ under Mono are not safe to use from several threads at once: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
