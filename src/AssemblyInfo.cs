// The tests reach the program's internal members.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
