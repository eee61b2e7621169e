/// <summary>
/// One data item of a job definition: its name, value and type, and how it is shown and selected.
/// </summary>
public class ii_data_l{
 public string name_s="";
 public string data_s="";
 // The value before the change.
 public string data_save_s="";
 // Starts with the type letter (CHECK2_TYPE1_*_S).
 public string type1_s="";
 public char type2_c=' ';
 public string title_s="";
 public string select_s="";
 public string where_s="";
 public char mark1_c=' ';
 public char mark2_c=' ';
 public string mark3_s="";
 public string mark4_s="";
 // length1 is a column's size or precision, length2 its scale.
 public int length0=0;
 public int length1=0;
 public int length2=0;
 public string dictionary_check_s="";
 public string dictionary_table_s="";
 public string dictionary_left_s="";
}
