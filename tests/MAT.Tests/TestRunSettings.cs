// WinForms under Mono draws text through libgdiplus/pango, which is not safe on two threads at
// once: the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
