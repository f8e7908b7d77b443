// The grid part (005) calls internal members of this core part, as the shipped assemblies of the suite did.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Pelvalio.Win.UltraWinGrid.v10.2")]
