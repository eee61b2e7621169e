using System;
// The test classes share the databases: Firebird may refuse the commit of a class's CREATE TABLE while
// another class runs DDL, so the classes run one after another.
[assembly:Xunit.CollectionBehavior(DisableTestParallelization=true)]
/// <summary>
/// Shared test setup: z_n for database kind 'D' (Firebird) or 'F' (Symfoware stand-in) and the logins,
/// from the II_* environment that scripts/servers.sh exports.
/// </summary>
public static class ii_test_l{
 public static string env_s(string name_s){
  string s=Environment.GetEnvironmentVariable(name_s);
  if(null==s||""==s)throw new Exception(name_s+" is not set: run scripts/test.sh");
  return s;
 }
 public static ii_z_l z_n(char db_c){
  ii_z_l z_n=new ii_z_l();
  z_n.db_c=db_c;z_n.server_name_s=env_s("II_SERVER");
  z_n.instance_s=env_s("II_INSTANCE");z_n.system_s=env_s("II_SYSTEM");
  z_n.timeout_connect=10;z_n.timeout_sql=30;
  return z_n;
 }
 // user_s(db_c,"") the test login, user_s(db_c,"2") the second one; both take password_s(db_c).
 public static string user_s(char db_c,string n_s){return env_s("II_"+db_c+"_USER"+n_s);}
 public static string password_s(char db_c){return env_s("II_"+db_c+"_PASSWORD");}
}
