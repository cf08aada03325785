// The tests reach the internal members of the help-export model and the colour quantizer.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
