/*
 * Lets the test project drive the service's internal classes.
 */
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("VFDBox.Tests")]
