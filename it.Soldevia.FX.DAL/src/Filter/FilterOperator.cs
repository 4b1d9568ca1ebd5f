namespace it.Soldevia.FX.DAL.Filter
{
  /// <summary>
  /// Definisce il tipo di operatore da utilizzare nella creazione del filtro
  /// </summary>
  public enum FilterOperator:int
  {
    /// <summary>
    /// Equals
    /// </summary>
    Equals=0,
    /// <summary>
    /// Not equals
    /// </summary>
    NotEquals=1,
    /// <summary>
    /// Minor 
    /// </summary>
    Minor=2,
    /// <summary>
    /// Major 
    /// </summary>
    Major=3,
    /// <summary>
    /// Minor Equals
    /// </summary>
    MinorEquals=4,
    /// <summary>
    /// Major Equals
    /// </summary>
    MajorEquals=5,
    /// <summary>
    /// Null 
    /// </summary>
    Null=6,
    /// <summary>
    /// Not Null 
    /// </summary>
    NotNull=7,
    /// <summary>
    /// Between values
    /// </summary>
    Between=8,
    /// <summary>
    /// Like
    /// </summary>
    Like=9,
    /// <summary>
    /// Start with
    /// </summary>
    StartWidth=10,
    /// <summary>
    /// End width
    /// </summary>
    EndWith=11,
    /// <summary>
    /// In 
    /// </summary>
    SelectIN=12,
    None=13,
    Equal=Equals, EqualsTo=Equals, IsEqualTo=Equals, NotEqual=NotEquals, NotEqualsTo=NotEquals,
    Less=Minor, LessThan=Minor, Greater=Major, GreaterThan=Major,
    LessOrEqual=MinorEquals, LessThanEqual=MinorEquals, GreaterOrEqual=MajorEquals, GreaterrThanEqual=MajorEquals,
    IsNull=Null, IsNotNull=NotNull, Contains=Like, StartWith=StartWidth, LikeStart=StartWidth, LikeEnd=EndWith
  }
}
