/*
 * Tests that build one program object and check how it resolves names and expands templates. The
 * program holds four data items, a KIND item with dictionary fields, and one set item. set_data_b
 * resolves names, prefixes, slices and built-ins, and z_mt_n.edit_b expands ?_..? templates into
 * SQL that runs on the 'D' and 'F' servers. Each test must call open_v first, which creates z_n,
 * z_mt_n and p_n for the helpers to share. Dispose ends each test with a COMMIT.
 */
using System;
using System.Collections;
using Xunit;
/// <summary>
/// z_mt_n's sql_n and db_n, and set_data_b / edit_s as the example joins them.
/// </summary>
public class ii_program_l_t:IDisposable{
 ii_z_l z_n;
 ii_z_mt_l z_mt_n;
 ii_program_l p_n;
 /// <summary>
 /// Set by s from the second ii_zz_l after each successful lookup, so tests read it right after
 /// calling s.
 /// </summary>
 char type_c;
 void open_v(char db_c){
  z_n=ii_test_l.z_n(db_c);
  z_n.real_test_s="TEST";z_n.inp_out_s="INP";z_n.person_s="P1";
  // z_mt_n takes z_n, so the logins can only be set on its sql_n after z_n is filled in.
  z_mt_n=new ii_z_mt_l(z_n);
  z_mt_n.sql_n.user_id_s=ii_test_l.user_s(db_c,"");z_mt_n.sql_n.password_s=ii_test_l.password_s(db_c);
  p_n=program_n();
  p_n.table_alias_s="I";p_n.job_permission_s="ABCD";
  item_n(p_n.data_a,"CODE","C","A001").mark3_s="D";
  item_n(p_n.data_a,"NAME","N","Pen");
  item_n(p_n.data_a,"PRICE","9","120");
  ii_data_l a=item_n(p_n.data_a,"KIND","C","K1");
  // These dictionary fields point KIND at T5_KIND, which sql_build_v creates so that ?_LEFT4? can
  // join it and return KNAME.
  a.mark4_s="G";a.dictionary_table_s="T5_KIND";a.dictionary_left_s="KIND";a.dictionary_check_s="SECTION2";
  item_n(p_n.set_a,"SET1","C","S1").where_s="I.Z_CANCEL='0'";
 }
 /// <summary>
 /// z_mt_n stays null when open_v throws before creating it, for example when ii_test_l.env_s finds
 /// an II_ variable unset.
 /// </summary>
 public void Dispose(){if(null!=z_mt_n)z_mt_n.sql_n.close_v(z_n.COMMIT);}
 ii_program_l program_n(){
  ii_program_l a=new ii_program_l(z_n,z_mt_n);
  // Every program made here joins program_list_n, so a test that makes a second one still has the
  // first listed.
  z_n.add_v(z_mt_n.program_list_n.a,a);
  return a;
 }
 ii_data_l item_n(ArrayList a,string name_s,string type1_s,string data_s){
  ii_data_l n=new ii_data_l();n.name_s=name_s;n.type1_s=type1_s;n.data_s=data_s;
  z_n.add_v(a,n);
  return n;
 }
 /// <summary>
 /// Fails the test with z_n.err_s as the message. sw defaults to 1, and rule_v shows that sw 0
 /// turns an unknown #NONE into "" rather than an error.
 /// </summary>
 string s(string name_s,int sw=1){
  ii_zz_l a=new ii_zz_l(),b=new ii_zz_l();
  Assert.True(p_n.set_data_b(a,b,name_s,sw),z_n.err_s);
  type_c=b.c;
  return a.s;
 }
 /// <summary>
 /// Expects set_data_b to fail and returns the message it left in z_n.err_s.
 /// </summary>
 string err_s(string name_s,int sw=1){
  Assert.False(p_n.set_data_b(new ii_zz_l(),new ii_zz_l(),name_s,sw));
  return z_n.err_s;
 }
 string edit_s(string text_s){
  ii_zz_l a=new ii_zz_l();
  Assert.True(z_mt_n.edit_b(a,text_s),z_n.err_s);
  return a.s;
 }
 /// <summary>
 /// Rows come back flat and row-major: 2 rows of 3 columns give 6 strings, as z_column_v checks.
 /// </summary>
 string[] run_sx(string template_s){
  string sql_s=edit_s(template_s);
  Assert.True(0==z_mt_n.sql_n.sql("SQL",sql_s,"","",""),z_n.err_s+" / "+sql_s);
  return (string[])z_mt_n.sql_n.sql_a.ToArray(typeof(string));
 }
 // The program's table (a test's own: Firebird keeps a dropped table in use by a pooled
 // connection) with the audit columns (?_Z_CREATE?, ?_Z_INSERT_...?) and two rows.
 void table_v(string table_s){
  p_n.table_s=table_s;
  // The result is ignored because the table is missing on a first run.
  z_mt_n.sql_n.sql("SQL","DROP TABLE "+table_s,"","","");
  run_sx("CREATE TABLE ?_TABLE? (CODE VARCHAR(10),NAME ?_SQL_NVARCHAR?(20),PRICE DECIMAL(9),KIND CHAR(2)?_Z_CREATE?)");
  foreach(string a in new[]{"A002","A001"}){
   ((ii_data_l)p_n.data_a[1]).data_s=a;
   run_sx("INSERT INTO ?_TABLE? (CODE,NAME,PRICE,KIND?_Z_INSERT_NAME?) VALUES (?_VC&CODE?,?_VC&NAME?,?_VC&PRICE?,'K1'?_Z_INSERT_VALUE?)");
  }
 }

 [Theory,InlineData('D'),InlineData('F')]
 public void sql_date_time_v(char db_c){
  open_v(db_c);
  // sql_date_s gives today as yyyyMMdd, and sql_time_s must fall within 60 seconds of the local
  // clock.
  Assert.Equal(DateTime.Now.ToString("yyyyMMdd"),z_mt_n.sql_n.sql_date_s());
  DateTime d=DateTime.ParseExact(z_mt_n.sql_n.sql_time_s(),"yyyyMMdd HH:mm:ss",null);
  Assert.True(60>Math.Abs((DateTime.Now-d).TotalSeconds));
  // The dialect texts that are expressions run on the server.
  string[] a=run_sx("SELECT ?_NOW8?,?_NOW17?,?_SUBSTR?('ABC' FROM 2 FOR 1),?_SQL_LENGTH?('AB'),?_NOW_DATE?,?_NOW0? ?_FROM_DUAL?");
  Assert.Equal(z_mt_n.sql_n.sql_date_s(),a[0]);
  Assert.StartsWith(a[0]+" ",a[1]);
  // SUBSTR('ABC' FROM 2 FOR 1) gives "B" and LENGTH('AB') gives "2".
  Assert.Equal(new[]{"B","2"},new[]{a[2],a[3]});
 }
 [Fact]
 public void literal_v(){
  open_v('D');
  // A doubled quote inside a literal collapses to one, a signed number takes type '-', and 0x41
  // gives "A".
  Assert.Equal("IT'S",s("'IT''S'"));
  Assert.Equal("-3.5",s("-3.5"));Assert.Equal('-',type_c);
  Assert.Equal("A",s("0x41"));
  Assert.Equal("",s(""));
 }
 [Fact]
 public void data_name_v(){
  open_v('D');
  ii_program_l a=p_n;
  // A fresh program with only CODE, so _DATA_COUNT here is 1.
  p_n=program_n();p_n.table_alias_s="I";
  item_n(p_n.data_a,"CODE","C","A001").data_save_s="A000";
  item_n(p_n.work_a,"WORK1","C","W1");
  item_n(p_n.table_a,"&I.CODE","C","T1");
  item_n(z_n.fix_a,"FIX1","C","F1");
  item_n(z_n.common_a,"COMMON1","I","7");
  // Surrounding spaces and letter case are ignored in names.
  Assert.Equal("A001",s(" code "));Assert.Equal('C',type_c);
  // $SET1 and $PRICE still resolve even though the new program has neither; they are found in the
  // first program.
  Assert.Equal(new[]{"W1","T1","F1","7","S1","120"},new[]{s("WORK1"),s("&.CODE"),s("@FIX1"),s("#COMMON1"),s("$SET1"),s("$PRICE")});
  Assert.Equal("4",s("CODE@LENGTH"));Assert.Equal('+',type_c);
  // From "A001", NEXT gives "A002" and CODE39 wraps the value in asterisks.
  Assert.Equal(new[]{"A000","A002","a001","*A001*"},new[]{s("CODE@OLD"),s("CODE@NEXT"),s("CODE@LOWER"),s("CODE@CODE39")});
  // On "A001", [2;3] takes 3 characters from position 2 to give "001", and [2;;3] takes positions
  // 2 to 3 to give "00". [1+(3*2)%4;_DATA_COUNT] works out to [3;1], which gives "0".
  Assert.Equal(new[]{"001","00","0"},new[]{s("CODE[2;3]"),s("CODE[2;;3]"),s("CODE[1+(3*2)%4;_DATA_COUNT]")});
 }
 [Fact]
 public void built_in_v(){
  open_v('D');
  Assert.Equal(new[]{z_n.system_s,"T","FROM RDB$DATABASE",System.IO.Path.GetTempPath()},new[]{s("_SYSTEM"),s("_DB_HEADER"),s("_FROM_DUAL"),s("_TMP")});
  Assert.Equal(Environment.MachineName.ToUpperInvariant().Replace('-','_'),s("_COMPUTER"));
  // The counts are 4 data items, 1 set item and a counter at 0.
  Assert.Equal(new[]{"4","1","0"},new[]{s("_DATA_COUNT"),s("_SET_COUNT"),s("_COUNTER")});
 }
 [Theory,InlineData('D'),InlineData('F')]
 public void sql_build_v(char db_c){
  open_v(db_c);
  table_v("T5_BUILD");
  z_mt_n.sql_n.sql("SQL","DROP TABLE T5_KIND","","","");
  run_sx("CREATE TABLE T5_KIND (KIND CHAR(2),KNAME VARCHAR(10))");
  run_sx("INSERT INTO T5_KIND VALUES ('K1','Kind1')");
  z_n.add_v(p_n.join_a,"?_TABLE? ?_X?");z_n.add_v(p_n.join_alias_my_a,"I");
  Assert.Equal(new[]{"A001","Pen","120","Kind1"},
   run_sx("?_SELECT1? ?_SELECT2? ?_SELECT3?,L_KIND.KNAME FROM ?_FROM1? ?_LEFT4? ?_WHERE1? ?_WHERE_AND? ?_L&NAME? ?_WHERE_AND? I.PRICE?_VCGE&PRICE? AND ?_VE&CODE? ?_ORDER1?"));
  Assert.Equal(new[]{"A002","A001"},run_sx("SELECT ?_1? FROM ?_TABLE? ?_T? ?_ORDER1?"));
  Assert.Equal(new[]{"K1","2"},run_sx("SELECT ?_4?,COUNT(*) FROM ?_TABLE? ?_T? ?_GROUP##??_GROUP4??_GROUP5? ?_ORDER_BY1?"));
  Assert.Equal(new[]{"A","3","C"},new[]{s("_A1"),s("_A_C"),s("_A3")});
  // _I&NAME builds a LIKE with % on both sides, prefixed by db_n.n_s.
  Assert.Equal(new[]{"","UNION","I.NAME LIKE "+z_mt_n.db_n.n_s+"'%Pen%'"},new[]{s("_UNION1"),s("_UNION2"),s("_I&NAME")});
 }
 [Fact]
 public void ownership_v(){
  open_v('D');
  // Names are built from job_permission_s ABCD, the first letter of real_test_s and the first
  // letter of inp_out_s. A _REAL_ form uses R instead, and a trailing WXYZ replaces ABCD.
  Assert.Equal(new[]{"M_ABCD_T","W_ABCD_T_I","W_ABCD_T_O","W_ABCD_R_O","MP_WXYZ_R","WP_WXYZ_R_I"},
   new[]{s("_M"),s("_W"),s("_W_O"),s("_W_REAL_OUT"),s("_MP_REAL_WXYZ"),s("_WP_REAL_INP_WXYZ")});
  Assert.Equal("WP_ABCD_T_IM"+s("_COMPUTER"),s("_WORK_TABLE"));
 }
 [Theory,InlineData('D'),InlineData('F')]
 public void sql_result_v(char db_c){
  open_v(db_c);
  table_v("T5_RESULT");
  p_n.keep_a.Add("KEEP-1=SELECT CODE FROM ?_TABLE? ORDER BY CODE DESC;");
  // The keep name matches case-insensitively, and s returns the stored SELECT, which run_sx then
  // expands and runs.
  run_sx(s("!keep-1"));
  p_n.sql0_a=new ArrayList(z_mt_n.sql_n.sql_a);
  // These copy the result into slot 0: rows run A002, A001 (DESC), so _SQL_VALUE_2 is A001 and
  // _SQL_VALUE_3, past the end, is "".
  p_n.sql_record_cnt_ix[0]=z_n.db_record_cnt;p_n.sql_column_cnt_ix[0]=z_n.db_column_cnt;
  Assert.Equal(new[]{"A001","2",""},new[]{s("_SQL_VALUE_2"),s("_SQL_COUNT"),s("_SQL_VALUE_3")});
  Assert.Equal('C',type_c);
  p_n=program_n();
  Assert.Equal(new[]{"A002","2"},new[]{s("$_SQL_VALUE_1"),s("$_SQL_COUNT")});
 }
 [Theory,InlineData('D'),InlineData('F')]
 public void z_column_v(char db_c){
  open_v(db_c);
  table_v("T5_Z");
  // The updates record P2, while the inserts recorded P1.
  z_n.person_s="P2";
  run_sx("UPDATE ?_TABLE? SET ?_Z_UPDATE_CANCEL? WHERE CODE='A001'");
  run_sx("UPDATE ?_TABLE? SET ?_Z_UPDATE_ADD? WHERE CODE='A002'");
  Assert.Equal(new[]{"1","P1","P2","0","P2","P1"},run_sx("SELECT Z_CANCEL,Z_ADD_PERSON,Z_CHANGE_PERSON FROM ?_TABLE? ORDER BY CODE"));
  run_sx("UPDATE ?_TABLE? SET ?_Z_UPDATE_CHANGE?");
  Assert.Equal(new[]{"P2","P2"},run_sx("SELECT Z_CHANGE_PERSON FROM ?_TABLE? WHERE Z_ADD_DATETIME<=Z_CHANGE_DATETIME"));
  // The audit columns over 2 rows give 5 × 2 = 10 cells.
  Assert.Equal(10,run_sx("SELECT ?_Z_ALL_NAME? FROM ?_TABLE?").Length);
  Assert.Equal("'Z_CANCEL','Z_ADD_PERSON','Z_ADD_DATETIME','Z_CHANGE_PERSON','Z_CHANGE_DATETIME'",s("_Z_ALL_NAME_VALUE"));
 }
 [Fact]
 public void rule_v(){
  open_v('D');
  Assert.Equal("Data name \"NOPE\" is not right",err_s("NOPE"));
  // Position 0 is rejected, and the message shows the evaluated expression.
  Assert.Equal("\"(1-1)=0\" is not right(Zero,Position)",err_s("CODE[1-1]"));
  // _DATA_COUNT is "4", so [1] gives its single character.
  Assert.Equal("1",s("_DATA_COUNT@LENGTH[1]"));
  Assert.Contains("@UPPER",err_s("_DATA_COUNT@UPPER"));
  Assert.Equal("_FROM1 _FROM_COUNT(0) OVER",err_s("_FROM1"));
  Assert.Equal("_LEFT5 _DATA_COUNT(4) OVER",err_s("_LEFT5"));
  Assert.Equal("data count[5]",err_s("_5"));
  Assert.Contains("is not found",err_s("#NONE",1));
  Assert.Equal("",s("#NONE",0));
  Assert.Equal("NOT READY(_PERSON)",err_s("_PERSON"));
  // _PERSON only answers once sw_security_b is set.
  p_n.sw_security_b=true;
  Assert.Equal("P1",s("_PERSON"));
  Assert.False(z_mt_n.edit_b(new ii_zz_l(),"SELECT ?CODE"));
  // An unknown ?NOPE? expands to "".
  Assert.Equal("",z_mt_n.edit_s("?NOPE?"));
 }
}
