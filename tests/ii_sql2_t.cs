/*
 * Runs the two SQL classes directly against the live servers. open_v creates the one for the given
 * kind, and sql sends each statement to it with the login from ii_test_l. The rows collect in the
 * shared list a. The tests check how values are flattened, row and column counts, CSV and TSV
 * output, transactions, reconnecting on a user change, error codes and sql_limit. open_v or
 * table_v must run first in each test.
 */
using System;
using System.Collections;
using System.IO;
using Xunit;
/// <summary>
/// ii_sql2d_l (Firebird, 'D') and ii_sql2f_l (Symfoware stand-in, 'F') on the real servers.
/// </summary>
public class ii_sql2_t{
 ii_z_l z_n;
 ii_sql2d_l d_n;
 ii_sql2f_l f_n;
 /// <summary>
 /// Refilled by every call. file_v shows it is left empty after a FILE command.
 /// </summary>
 ArrayList a=new ArrayList();
 /// <summary>
 /// Added only for 'D', to a SELECT that names no table.
 /// </summary>
 string dual_s="";
 void open_v(char db_c){
  z_n=ii_test_l.z_n(db_c);
  ii_z_mt_l z_mt_n=new ii_z_mt_l(z_n);
  if('D'==db_c){d_n=new ii_sql2d_l(z_n,z_mt_n);dual_s=" FROM RDB$DATABASE";}
  else f_n=new ii_sql2f_l(z_n,z_mt_n);
 }
 /// <summary>
 /// n_s chooses the login, and a null password uses the default one. The return is 0 on success and
 /// 5 on the failures tested here.
 /// </summary>
 int sql(string sql_s,string command_s="SQL",string file_s="",string n_s="",string password_s=null){
  string user_s=ii_test_l.user_s(z_n.db_c,n_s);password_s=password_s??ii_test_l.password_s(z_n.db_c);
  if(null!=d_n)return d_n.sql(a,command_s,user_s,password_s,sql_s,file_s,"","");
  return f_n.sql(a,command_s,user_s,password_s,sql_s,file_s,"","");
 }
 void ok_v(string sql_s){Assert.True(0==sql(sql_s),z_n.err_s+" / "+sql_s);}
 string[] rows_sx(string sql_s){ok_v(sql_s);return (string[])a.ToArray(typeof(string));}
 // A new table of the test's own with rows (1,'ab  ',...) and (2, NULLs).
 void table_v(char db_c,string table_s){
  open_v(db_c);
  // The result is ignored because the table may not exist yet.
  sql("DROP TABLE "+table_s);
  ok_v("CREATE TABLE "+table_s+" (K INT, S VARCHAR(20), T TIMESTAMP, D DATE, Z_CANCEL CHAR(1))");
  ok_v("INSERT INTO "+table_s+" VALUES (1,'ab  ','2024-01-02 03:04:05.678','2024-02-03','0')");
  Assert.Equal(1,z_n.db_affected_cnt);
  ok_v("INSERT INTO "+table_s+" (K) VALUES (2)");
 }
 void close_v(){
  if(null!=d_n)d_n.close_v(z_n.COMMIT);
  else f_n.close_v(z_n.COMMIT);
 }
 string file_s(string ext_s){return Path.Combine(Path.GetTempPath(),"ii_sql2_t_"+z_n.db_c+ext_s);}

 [Theory,InlineData('D'),InlineData('F')]
 public void job_v(char db_c){
  table_v(db_c,"T2_JOB");
  // Trailing spaces are trimmed, a TIMESTAMP becomes yyyyMMdd HH:mm:ss.fff and a DATE becomes
  // yyyyMMdd. NULL gives "", and the 2 rows × 5 columns come back as 10 strings.
  Assert.Equal(new[]{"1","ab","20240102 03:04:05.678","20240203","0","2","","","",""},
               rows_sx("SELECT K,S,T,D,Z_CANCEL FROM T2_JOB ORDER BY K"));
  Assert.Equal(2,z_n.db_record_cnt);Assert.Equal(5,z_n.db_column_cnt);Assert.Equal(4,z_n.db_cancel);
  // FILE
  Assert.Equal(0,sql("SELECT K,S FROM T2_JOB ORDER BY K","FILE",file_s(".csv")));
  // The file has no header line, and NULL is written as an empty field.
  Assert.Equal(new[]{"1,ab","2,"},File.ReadAllLines(file_s(".csv")));
  // transaction: committed through transaction(COMMIT)
  ok_v("BEGIN TRAN");
  ok_v("INSERT INTO T2_JOB (K) VALUES (3)");
  Assert.Equal(0,null!=d_n?d_n.transaction(z_n.COMMIT):f_n.transaction(z_n.COMMIT));
  Assert.Equal(new[]{"3"},rows_sx("SELECT COUNT(*) FROM T2_JOB"));
  // another user id reconnects, and back
  Assert.Equal(new[]{ii_test_l.user_s(db_c,"2")},(0==sql("SELECT CURRENT_USER"+dual_s,"SQL","","2")?a:null).ToArray());
  Assert.Equal(new[]{ii_test_l.user_s(db_c,"")},rows_sx("SELECT CURRENT_USER"+dual_s));
  // a login that fails once does not keep the next call from connecting
  Assert.Equal(5,sql("SELECT CURRENT_USER"+dual_s,"SQL","","2","wrong"));
  Assert.Equal(new[]{ii_test_l.user_s(db_c,"2")},(0==sql("SELECT CURRENT_USER"+dual_s,"SQL","","2")?a:null).ToArray());
  // error
  Assert.Equal(5,sql("SELECT * FROM T2_NONE"));
  Assert.Equal("SELECT * FROM T2_NONE",z_n.err3_s);
  Assert.Contains("T2_NONE",z_n.err_s.ToUpper());
  // db_error_s is the kind letter followed by the server's error code.
  Assert.Equal('D'==db_c?"D-204":"F-3101",z_n.db_error_s);
  close_v();
 }
 [Theory,InlineData('D'),InlineData('F')]
 public void error_map_v(char db_c){
  table_v(db_c,"T2_ERR");
  Assert.Equal(5,sql("SELECT * FROM T2_MISSING"));
  Assert.Equal("NOT_EXIST",z_n.db_i_error_s);
  Assert.Equal(5,sql("SELECT NO_SUCH_COLUMN FROM T2_ERR"));
  // An unknown column is classed ERROR on 'D' but NOT_EXIST on 'F'.
  Assert.Equal('D'==db_c?"D-206 ERROR":"F-3101 NOT_EXIST",z_n.db_error_s+" "+z_n.db_i_error_s);
  Assert.Equal(5,sql("CREATE TABLE T2_ERR (K INT)"));
  Assert.Equal("EXIST",z_n.db_i_error_s);
  Assert.Equal(5,sql("SELEC 1"+dual_s));
  Assert.Equal("ERROR",z_n.db_i_error_s);
  ok_v("SELECT K FROM T2_ERR");
  // A successful call clears both error fields.
  Assert.Equal("",z_n.db_i_error_s+z_n.db_error_s);
  close_v();
 }
 [Theory,InlineData('D'),InlineData('F')]
 public void rollback_v(char db_c){
  table_v(db_c,"T2_TRAN");
  ok_v("BEGIN TRAN");
  ok_v("INSERT INTO T2_TRAN (K) VALUES (3)");
  Assert.Equal(new[]{"3"},rows_sx("SELECT COUNT(*) FROM T2_TRAN"));
  // A trailing space and a doubled space in these commands are still accepted.
  ok_v("ROLLBACK ");
  Assert.Equal(new[]{"2"},rows_sx("SELECT COUNT(*) FROM T2_TRAN"));
  ok_v("BEGIN  TRANSACTION");
  ok_v("UPDATE T2_TRAN SET S='x'");
  Assert.Equal(2,z_n.db_affected_cnt);
  ok_v("COMMIT ");
  close_v();
  // The reopen checks that the COMMIT lasted past close_v.
  open_v(db_c);
  Assert.Equal(new[]{"x","x"},rows_sx("SELECT S FROM T2_TRAN"));
  // another user id drops the open transaction; the next BEGIN starts a new one
  ok_v("BEGIN TRAN");
  ok_v("INSERT INTO T2_TRAN (K) VALUES (3)");
  Assert.Equal(0,sql("SELECT CURRENT_USER"+dual_s,"SQL","","2"));
  ok_v("BEGIN TRAN");
  ok_v("INSERT INTO T2_TRAN (K) VALUES (4)");
  ok_v("ROLLBACK ");
  // Both inserts are gone: the user switch dropped the first, and the ROLLBACK undid the second.
  Assert.Equal(new[]{"2"},rows_sx("SELECT COUNT(*) FROM T2_TRAN"));
  close_v();
 }
 [Theory,InlineData('D'),InlineData('F')]
 public void sql_limit_v(char db_c){
  table_v(db_c,"T2_LIMIT");
  z_n.sql_limit=1;
  Assert.Equal(new[]{"1"},rows_sx("SELECT K FROM T2_LIMIT ORDER BY K"));
  Assert.Equal(1,z_n.db_record_cnt);
  // The limit applies to one call and is then reset to 0.
  Assert.Equal(0,z_n.sql_limit);
  Assert.Equal(new[]{"1","2"},rows_sx("SELECT K FROM T2_LIMIT ORDER BY K"));
  close_v();
 }
 [Theory,InlineData('D'),InlineData('F')]
 public void file_v(char db_c){
  table_v(db_c,"T2_FILE");
  ok_v("UPDATE T2_FILE SET S='a,b' WHERE K=1");
  ok_v("UPDATE T2_FILE SET S='say \"hi\"' WHERE K=2");
  Assert.Equal(0,sql("SELECT S,K FROM T2_FILE ORDER BY K","FILE",file_s(".csv")));
  // In CSV, a field holding a comma or a quote is quoted, with its inner quotes doubled.
  Assert.Equal(new[]{"\"a,b\",1","\"say \"\"hi\"\"\",2"},File.ReadAllLines(file_s(".csv")));
  Assert.Equal(0,sql("SELECT S,K FROM T2_FILE ORDER BY K","FILE",file_s(".tsv")));
  // In TSV, the comma needs no quoting, but the field holding quotes is still quoted.
  Assert.Equal(new[]{"a,b\t1","\"say \"\"hi\"\"\"\t2"},File.ReadAllLines(file_s(".tsv")));
  Assert.Empty(a);
  close_v();
 }
}
