/// <summary>
/// SQL dialect texts for the database kind z_n.db_c: 'D' Firebird, 'F' Symfoware (whose stand-in
/// speaks PostgreSQL). A text with no meaning for a database stays empty.
/// </summary>
public class ii_db_l{
 /// <summary>
 /// Every text starts empty; the constructor fills the shared ones whatever db_c is, and only 'D'
 /// or 'F' add their own, so any other letter keeps just the shared set.
 /// </summary>
 public string CHECK1_TYPE_S="",admin_s="",c_s="",cl_s="",cr_s="";
 public string cursor_begin9_s="",cursor_cursor_s="",cursor_end0_s="",cursor_fetch_s="";
 public string cursor_loop_s="",cursor_start_s="",cursor_stop_s="";
 public string d_s="",e_s="",ec_s="",for_s="",from_s="",from_dual_s="";
 public string func_begin_s="",func_end_s="",func_returns_s="",lock1_s="",lock2_s="",n_s="";
 public string now0_s="",now8_s="",now17_s="",now_date_s="";
 public string o_data_s="",o_data_sql_s="",o_declare_s="",o_default_s="",o_end_s="",o_end_if_s="";
 public string o_equal_s="",o_if_s="",o_in1_s="",o_in2_s="",o_new_s="",o_old_s="",o_set_s="",o_then_s="";
 public string object_as_s="",object_begin_s="",object_end_s="",object_main_s="";
 public string proc_s="",proc_l_s="",proc_r_s="",repeat_s="",set1_s="",set2_s="";
 public string sql_char_set_s="",sql_date_time_s="",sql_length_s="",sql_nchar_s="",sql_null_s="";
 public string sql_nvarchar_s="",sql_varchar_s="",substr_s="",user_sep_s="";
 public int utf8_get=0,utf8_set=0;
 public ii_db_l(ii_z_l z_ni){
  // Texts both databases share.
  c_s="||";now0_s="CURRENT_TIMESTAMP";now_date_s="CURRENT_DATE";
  lock1_s="FOR UPDATE";func_returns_s="RETURNS";substr_s="SUBSTRING";
  sql_date_time_s="TIMESTAMP";sql_nchar_s="NCHAR";sql_null_s="NULL";
  sql_nvarchar_s="NCHAR VARYING";sql_varchar_s="VARCHAR";user_sep_s="_";
  if('D'==z_ni.db_c){
   // from_dual_s names Firebird's one-row system table, so now_s in ii_sql_l can select
   // CURRENT_TIMESTAMP without a user table; n_s stays empty, so sql_data_s puts no N before an
   // 'N' item's literal.
   admin_s="SYSDBA";from_dual_s="FROM RDB$DATABASE";lock2_s="WITH LOCK";sql_length_s="CHAR_LENGTH";
   now8_s="REPLACE(CAST(CURRENT_DATE AS VARCHAR(10)),'-','')";
   // The cast gives yyyy-mm-dd hh:mm:ss.ffff; once the dashes are gone, the first 17 characters
   // are yyyymmdd (8), a blank (1) and hh:mm:ss (8).
   now17_s="SUBSTRING(REPLACE(CAST(CURRENT_TIMESTAMP AS VARCHAR(24)),'-','') FROM 1 FOR 17)";
  }else if('F'==z_ni.db_c){
   // PostgreSQL needs no FROM for a one-value SELECT, so from_dual_s stays empty, and TO_CHAR
   // gives the 8- and 17-character forms directly.
   admin_s="postgres";n_s="N";sql_length_s="LENGTH";
   now8_s="TO_CHAR(CURRENT_TIMESTAMP,'YYYYMMDD')";
   now17_s="TO_CHAR(CURRENT_TIMESTAMP,'YYYYMMDD HH24:MI:SS')";
  }
 }
}
