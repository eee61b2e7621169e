using System;
using System.Collections;
/// <summary>
/// Program-wide objects built from z_n: the SQL dialect (db_n) and runner (sql_n) for z_n.db_c,
/// the program stack, and the template editing and SQL building that the programs share.
/// </summary>
public class ii_z_mt_l{
 public ii_z_l z_n;
 public ii_db_l db_n;
 public ii_sql_l sql_n;
 public ii_listbox_l listbox_n=new ii_listbox_l();
 public ii_program_list_l program_list_n=new ii_program_list_l();
 public string window_s="";
 public string pass_date_s="";
 public int font_org_i=0;
 public char program_c=' ';          // 'F' file job, 'T' time job
 // The audit columns that every table carries.
 private string[] z_name_sx={"Z_CANCEL","Z_ADD_PERSON","Z_ADD_DATETIME","Z_CHANGE_PERSON","Z_CHANGE_DATETIME"};
 public ii_z_mt_l(ii_z_l z_ni){
  z_n=z_ni;
  db_n=new ii_db_l(z_n);
  sql_n=new ii_sql_l(z_n,this);
 }
 // Writes one trace line; level is kept for the caller's grouping.
 public void trace_v(int level_ii,string text_si){
  System.Diagnostics.Trace.WriteLine(text_si);
 }
 private ii_program_l program_n(){
  return (ii_program_l)z_n.get_n(program_list_n.a,z_n.count(program_list_n.a)-1);
 }
 /// <summary>
 /// Replaces each ?NAME? of text, left to right, by the current program's set_data_b(NAME); false
 /// with z_n.err_s set when a name fails or a '?' is left open.
 /// </summary>
 public bool edit_b(ii_zz_l s_ni,string text_si){
  ii_zz_l type_n=new ii_zz_l();
  ii_zz_l data_n=new ii_zz_l();
  int i=0,j;
  s_ni.s="";
  while(-1!=(j=z_n.index(text_si,'?',i))){
   s_ni.s=s_ni.s+z_n.substring_s(text_si,i,j-i);
   i=z_n.index(text_si,'?',j+1);
   if(-1==i){z_n.err_s="\"?\" is not closed("+text_si+")";return false;}
   if(false==program_n().set_data_b(data_n,type_n,z_n.substring_s(text_si,j+1,i-j-1),1))return false;
   s_ni.s=s_ni.s+data_n.s;
   i++;
  }
  s_ni.s=s_ni.s+z_n.substring_s(text_si,i);
  return true;
 }
 public string edit_s(string text_si){
  ii_zz_l s_n=new ii_zz_l();
  if(false==edit_b(s_n,text_si))return "";
  return s_n.s;
 }
 /// <summary>
 /// The alias of a join, edited.
 /// </summary>
 public string alias_s(string alias_si){
  return edit_s(alias_si);
 }
 /// <summary>
 /// The alias of an item's dictionary table, "L_" + its column name. dictionary: it has a
 /// dictionary table and left column; blank: its name is blank; expression: it is an expression;
 /// own_table: its dictionary table is the program's own table.
 /// </summary>
 public string alias_s(ii_zz_l blank_ni,ii_zz_l expression_ni,ii_zz_l own_table_ni,ii_zz_l dictionary_ni,ii_data_l data_ni){
  blank_ni.i=z_n.equal_b(z_n.trim_s(data_ni.name_s),"")?1:0;
  expression_ni.i=z_n.equal_b(z_n.trim_s(data_ni.select_s),"")?0:1;
  own_table_ni.i=z_n.equal_b(z_n.trim_s(data_ni.dictionary_table_s),program_n().table_s)?1:0;
  dictionary_ni.i=(z_n.equal_b(z_n.trim_s(data_ni.dictionary_table_s),"")
        || z_n.equal_b(z_n.trim_s(data_ni.dictionary_left_s),""))?0:1;
  return "L_"+z_n.dot_string_s(z_n.trim_s(data_ni.name_s));
 }
 /// <summary>
 /// The qualifier of a column: the part before the last '.', else the current program's table
 /// alias (edited), else its table name.
 /// </summary>
 public string set_alias_s(string name_si){
  int i=z_n.last_index(name_si,'.');
  if(-1!=i)return z_n.substring_s(name_si,0,i);
  if(false==z_n.equal_b(program_n().table_alias_s,""))return edit_s(program_n().table_alias_s);
  return program_n().table_s;
 }
 public string set_alias_column_name_s(string name_si){
  string a=set_alias_s(name_si);
  if(true==z_n.equal_b(a,""))return name_si;
  return a+"."+z_n.dot_string_s(name_si);
 }
 /// <summary>
 /// The item's value as an SQL literal; kind L, I, E make a LIKE pattern (value%, %value%,
 /// %value).
 /// </summary>
 public string sql_data_s(ii_data_l data_ni,string kind_si){
  string s=data_ni.data_s;
  char c=1>z_n.length(data_ni.type1_s)?' ':z_n.get_c(data_ni.type1_s,0);
  if(true==z_n.equal_b(c,'9','F','I'))return z_n.equal_b(z_n.trim_s(s),"")?"NULL":z_n.trim_s(s);
  if(true==z_n.equal_b(kind_si,"L","I"))s=s+"%";
  if(true==z_n.equal_b(kind_si,"I","E"))s="%"+s;
  return ('N'==c?db_n.n_s:"")+quote_s(s);
 }
 private string quote_s(string s_si){
  return "'"+z_n.replace_s(s_si,"'","''")+"'";
 }
 /// <summary>
 /// The audit column names joined by ',', each wrapped in q.
 /// </summary>
 public string z_all_name_s(string q_si){
  string s="";
  for(int i=0;i<=z_name_sx.Length-1;i++)s=s+(0==i?"":",")+q_si+z_name_sx[i]+q_si;
  return s;
 }
 // ",NAME TYPE..." to append in a CREATE TABLE.
 public string z_create_s(){
  return ",Z_CANCEL CHAR(1)"
        +",Z_ADD_PERSON "+db_n.sql_varchar_s+"(40),Z_ADD_DATETIME "+db_n.sql_date_time_s
        +",Z_CHANGE_PERSON "+db_n.sql_varchar_s+"(40),Z_CHANGE_DATETIME "+db_n.sql_date_time_s;
 }
 // ",NAME..." to append in an INSERT.
 public string z_insert_name_s(){
  return ","+z_all_name_s("");
 }
 // ",value..." to append in an INSERT: not cancelled, added and changed now by z_n.person_s.
 public string z_insert_value_s(){
  return ",'0',"+quote_s(z_n.person_s)+","+db_n.now0_s+","+quote_s(z_n.person_s)+","+db_n.now0_s;
 }
 /// <summary>
 /// The SET pairs for ADD (not cancelled, added), CHANGE (changed) and CANCEL (cancelled,
 /// changed); person and time default to z_n.person_s and the database's now.
 /// </summary>
 public string z_update_s(string kind_si,string person_si,string date_time_si){
  string p=quote_s(z_n.equal_b(person_si,"")?z_n.person_s:person_si);
  string d=z_n.equal_b(date_time_si,"")?db_n.now0_s:date_time_si;
  if(true==z_n.equal_b(kind_si,"ADD"))return "Z_CANCEL='0',Z_ADD_PERSON="+p+",Z_ADD_DATETIME="+d;
  if(true==z_n.equal_b(kind_si,"CHANGE"))return "Z_CHANGE_PERSON="+p+",Z_CHANGE_DATETIME="+d;
  return "Z_CANCEL='1',Z_CHANGE_PERSON="+p+",Z_CHANGE_DATETIME="+d;
 }
}
