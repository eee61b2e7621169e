/// <summary>
/// The version of the library.
/// </summary>
public class ii_version_l{
 public const int VERSION1=1;
 public const int VERSION2=0;
}
