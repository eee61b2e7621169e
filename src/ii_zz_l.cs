/// <summary>
/// A holder for out values: a text, a char and a number.
/// </summary>
public class ii_zz_l{
 public string s="";
 public char c=' ';
 public int i=0;
}
