using System.Collections;
/// <summary>
/// Runs SQL for z_n.db_c ('D' through ii_sql2d_l, 'F' through ii_sql2f_l) with the login it holds;
/// the values come back in sql_a.
/// </summary>
public class ii_sql_l{
 private ii_z_l z_n;
 private ii_z_mt_l z_mt_n;
 private ii_sql2d_l sql2d_n;
 private ii_sql2f_l sql2f_n;
 public ArrayList sql_a=new ArrayList();
 public string user_id_s="";
 public string password_s="";
 public ii_sql_l(ii_z_l z_ni,ii_z_mt_l z_mt_ni){
  z_n=z_ni;
  z_mt_n=z_mt_ni;
 }
 /// <summary>
 /// Runs one SQL text as ii_sql2d_l.sql does; the access class is made on first use and kept.
 /// </summary>
 public int sql(string command_si,string sql_si,string file_si,string add_si,string encode_si){
  if('D'==z_n.db_c){
   if(null==sql2d_n)sql2d_n=new ii_sql2d_l(z_n,z_mt_n);
   return sql2d_n.sql(sql_a,command_si,user_id_s,password_s,sql_si,file_si,add_si,encode_si);
  }
  if('F'==z_n.db_c){
   if(null==sql2f_n)sql2f_n=new ii_sql2f_l(z_n,z_mt_n);
   return sql2f_n.sql(sql_a,command_si,user_id_s,password_s,sql_si,file_si,add_si,encode_si);
  }
  z_n.err_s="DB("+z_n.db_c+") is not right";
  return 5;
 }
 public int transaction(int commit_ii){
  if(null!=sql2d_n)return sql2d_n.transaction(commit_ii);
  if(null!=sql2f_n)return sql2f_n.transaction(commit_ii);
  return 0;
 }
 public void close_v(int commit_ii){
  if(null!=sql2d_n)sql2d_n.close_v(commit_ii);
  if(null!=sql2f_n)sql2f_n.close_v(commit_ii);
 }
 /// <summary>
 /// The database's own date (yyyyMMdd); "" with z_n.err_s set when the query fails.
 /// </summary>
 public string sql_date_s(){
  return now_s(8);
 }
 /// <summary>
 /// The database's own date and time (yyyyMMdd HH:mm:ss).
 /// </summary>
 public string sql_time_s(){
  return now_s(17);
 }
 private string now_s(int length_ii){
  if(0!=sql("SQL","SELECT "+z_mt_n.db_n.now0_s+" "+z_mt_n.db_n.from_dual_s,"","",""))return "";
  return z_n.substring_s((string)z_n.get_n(sql_a,0),0,length_ii);
 }
}
