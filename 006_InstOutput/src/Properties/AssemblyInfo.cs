// The output program's tests (tests/InstOutput.Tests) drive its internal output classes.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("InstOutput.Tests")]

// The report library (011_ReportVRF) uses its WordCnvrt_Class.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ReportVRF")]
