/// <summary>
/// The list box of the running job; set_data_b reads its comment.
/// </summary>
public class ii_listbox_l{
 public string comment_s="";
}
