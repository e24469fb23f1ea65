// The output program's tests (tests/InstOutput.Tests) drive its internal output classes.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("InstOutput.Tests")]
