using System.Runtime.CompilerServices;

// The tests reach the wizards' internal classes.
[assembly: InternalsVisibleTo("WorkspaceAddin.Tests")]
