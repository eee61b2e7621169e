using System;
/// <summary>
/// Example: one program with a table and three data items; SQL templates expanded by
/// z_mt_n.edit_s make the table, insert three rows and select them on Firebird (argument D, the
/// default) or on the Symfoware stand-in (F). The login comes from II_D_USER / II_D_PASSWORD (II_F_... for F), the
/// database from II_INSTANCE / II_SYSTEM.
/// </summary>
public class ii_example_l{
 public static int Main(string[] args_sx){
  ii_z_l z_n=new ii_z_l();
  z_n.db_c=0<args_sx.Length?args_sx[0][0]:'D';
  z_n.server_name_s="localhost";
  z_n.instance_s=Environment.GetEnvironmentVariable("II_INSTANCE");
  z_n.system_s=Environment.GetEnvironmentVariable("II_SYSTEM");
  z_n.timeout_connect=15;z_n.timeout_sql=30;
  z_n.real_test_s="TEST";z_n.person_s="EXAMPLE";
  ii_z_mt_l z_mt_n=new ii_z_mt_l(z_n);
  z_mt_n.sql_n.user_id_s=Environment.GetEnvironmentVariable("II_"+z_n.db_c+"_USER");
  z_mt_n.sql_n.password_s=Environment.GetEnvironmentVariable("II_"+z_n.db_c+"_PASSWORD");
  ii_program_l program_n=new ii_program_l(z_n,z_mt_n);
  z_n.add_v(z_mt_n.program_list_n.a,program_n);
  program_n.table_s="EXAMPLE_ITEM";program_n.table_alias_s="I";
  string[] name_sx={"CODE","NAME","PRICE"},type_sx={"C","N","9"};
  for(int i=0;3>i;i++){
   ii_data_l data_n=new ii_data_l();data_n.name_s=name_sx[i];data_n.type1_s=type_sx[i];
   z_n.add_v(program_n.data_a,data_n);
  }
  ii_data_l where_n=new ii_data_l();where_n.where_s="I.Z_CANCEL='0'";
  z_n.add_v(program_n.set_a,where_n);
  z_mt_n.sql_n.sql("SQL",z_mt_n.edit_s("DROP TABLE ?_TABLE?"),"","","");
  if(0!=run_i(z_mt_n,"CREATE TABLE ?_TABLE? (CODE VARCHAR(10),NAME ?_SQL_NVARCHAR?(40),PRICE DECIMAL(9,2)?_Z_CREATE?)"))return 1;
  string[] row_sx={"A001","Pen","120","A002","Note","80","A003","Bag","2500"};
  for(int i=0;9>i;i=i+3){
   for(int j=0;3>j;j++)((ii_data_l)z_n.get_n(program_n.data_a,j+1)).data_s=row_sx[i+j];
   if(0!=run_i(z_mt_n,"INSERT INTO ?_TABLE? (CODE,NAME,PRICE?_Z_INSERT_NAME?) VALUES ('?CODE?',?_N?'?NAME?',?PRICE??_Z_INSERT_VALUE?)"))return 1;
  }
  if(0!=run_i(z_mt_n,"?_SELECT1? ?_SELECT2? ?_SELECT3? FROM ?_TABLE? ?_T? ?_WHERE1? ?_ORDER1?"))return 1;
  for(int i=0;z_n.count(z_mt_n.sql_n.sql_a)>i;i=i+z_n.db_column_cnt)
   Console.WriteLine(z_n.get_n(z_mt_n.sql_n.sql_a,i)+" "+z_n.get_n(z_mt_n.sql_n.sql_a,i+1)+" "+z_n.get_n(z_mt_n.sql_n.sql_a,i+2));
  return 0;
 }
 // Expands a template and runs it; prints the SQL, or the error.
 private static int run_i(ii_z_mt_l z_mt_ni,string template_si){
  ii_zz_l sql_n=new ii_zz_l();
  if(false==z_mt_ni.edit_b(sql_n,template_si)){Console.WriteLine("ERROR "+z_mt_ni.z_n.err_s);return 1;}
  Console.WriteLine(sql_n.s);
  if(0==z_mt_ni.sql_n.sql("SQL",sql_n.s,"","",""))return 0;
  Console.WriteLine("ERROR "+z_mt_ni.z_n.err_s);
  return 1;
 }
}
