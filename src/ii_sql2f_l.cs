/*
 * Runs SQL text against a Symfoware database over one lazily opened connection and one reused
 * command, and returns 0 on success or 5 on failure. A call reconnects when no connection is open
 * or the user ID changed. It turns BEGIN TRAN, COMMIT and ROLLBACK into transaction calls, and
 * otherwise executes the text and converts every column of every result set to a string. The
 * strings go to the caller's list or, for FILE commands, into delimited lines for the file writer.
 * Outcomes are reported through z_n fields, and each exit passes through fin, which closes the
 * writer and the reader and clears the row limit.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Symfoware=Fujitsu.Symfoware.Client;
public class ii_sql2f_l{
 private ii_z_l  z_n;
 private ii_z_mt_l z_mt_n;
 /// <summary>
 /// 1 while the connection is open and Command_n is ready; only close_v resets it.
 /// </summary>
 private int sw_sql=0;
 private int sw_transaction=0;
 private int OFF=0;
 private int ON=1;
 /// <summary>
 /// User ID the open connection was made with; a call with another ID reconnects.
 /// </summary>
 private string user_id_s="";
 private string connection_s="";
 /// <summary>
 /// Server, database I_ plus system_s, timeout and port; credentials are added each time a
 /// connection opens.
 /// </summary>
 private string connection0_s="";
 /// <summary>
 /// Type names read through GetDateTime and formatted by date_time_s.
 /// </summary>
 private string[] dbtype_sx  ={"date","date_time","timestamp",
                               "timestamp with time zone","timestamptz",
                               "DATE","DATETIME","TIMESTAMP",
                               "DBTYPE_DATE","DBTYPE_DBDATE",
                               "DBTYPE_DBTIME","DBTYPE_DBTIMESTAMP","DBTYPE_FILETIME"
                              };
 /// <summary>
 /// i is shared by the loops in sql and sql_error; column indexes the next value of the current
 /// row; rc is what fin returns.
 /// </summary>
 private int i,column,rc=0,sw_file;
 private System.Data.IDbConnection Connection_n;
 private System.Data.IDbTransaction Transaction_n;
 private System.Data.IDbCommand Command_n;
 private System.Data.IDataReader DataReader_n;
 private ii_write_l write_n;
 private string out_s;
 /// <summary>
 /// Step label put before the message of any non-Symfoware exception stored in err_s.
 /// </summary>
 private string exception_s="";
 public ii_sql2f_l(ii_z_l z_ni,ii_z_mt_l z_mt_ni){
  z_n=z_ni;
  z_mt_n=z_mt_ni;
  write_n=new ii_write_l(z_n);
  Connection_n=new Symfoware.SymfowareConnection();
  if(OFF!=sw_sql)close_v(z_n.COMMIT);
  connection0_s="Server="+z_n.server_name_s+";";
  connection0_s=connection0_s
               +"Database=I_"+z_n.system_s+";"
               +"connect timeout="+z_n.timeout_connect+";Port=26551;";
  sw_sql=OFF;
 }
 public int sql(ArrayList data_ai,string command_si,
                string user_id_si,string passwd_si,string sql_si,
                string file_si,string add_si,string encode_si){
  bool b,read_b;
  string sql_key_s;
  int column_cnt,row_state_i,row_affected;
  string value;
  try{
   rc=0;
   z_n.db_cancel=-1;
   z_n.db_error_s="";z_n.db_i_error_s="";
   // data_ai is emptied only for the exact command SQL.
   if(true==z_n.equal_b(command_si,"SQL"))
    z_n.clear_v(data_ai);
   // A different user ID forces reconnect; an open transaction is neither committed nor rolled
   // back, and goes with the connection.
   if(OFF!=sw_sql && false==z_n.equal_b(user_id_si,user_id_s)){
    this.close_v(z_n.NOT_TRANSACTION);
   }
   user_id_s=user_id_si;
   if(OFF==sw_sql){
    connection_s=connection0_s+"User ID="+user_id_s+";Password="+passwd_si+";";
    exception_s="ConnectionString";
    Connection_n.ConnectionString=connection_s;
    exception_s="Open()";
    Connection_n.Open();
    // ON only once open, so a failed open is tried again on the next call.
    sw_sql=ON;
    exception_s="CreateComand()";
    Command_n=Connection_n.CreateCommand();
    Command_n.CommandTimeout=z_n.timeout_sql;
   }
   // FILE commands write to file_si; if it cannot be opened, nothing runs and 5 is returned.
   if(true==z_n.starts_with_b(command_si,"FILE")){
    sw_file=ON;
    if(false==write_n.open_b(file_si,add_si,encode_si))
     return this.error(sql_si);
   }else sw_file=OFF;
   sql_key_s=z_n.to_upper_s(sql_si);
   // Spaces after BEGIN are skipped before TRAN is tested, in any case; while a transaction is
   // open, another BEGIN TRAN changes nothing and returns 0.
   if(true==z_n.starts_with_b(sql_key_s,"BEGIN ")){
    for(i=6;z_n.length(sql_si)>i;i++)if(' '!=z_n.get_c(sql_si,i))break;
    if(true==z_n.starts_with_b(z_n.substring_s(sql_key_s,i),"TRAN")){
     if(OFF==sw_transaction){
      z_mt_n.trace_v(0,"#####(BEGIN TRANSACTION)#####");
      exception_s="BeginTransaction()";
      Transaction_n=Connection_n.BeginTransaction();
      Command_n.Transaction=Transaction_n;
      sw_transaction=ON;
     }
     return this.fin();
    }
   }
   // COMMIT and ROLLBACK need a trailing space to be caught here; without one the text goes to
   // ExecuteReader.
   if(true==z_n.starts_with_b(sql_key_s,"COMMIT ")){
    if(0!=this.transaction(z_n.COMMIT))return this.error(sql_si);
    return this.fin();
   }
   if(true==z_n.starts_with_b(sql_key_s,"ROLLBACK ")){
    if(0!=this.transaction(z_n.ROLLBACK))return this.error(sql_si);
    return this.fin();
   }
   z_n.sql_old_s=z_n.sql_s;
   z_n.sql_s=sql_si;
   Command_n.CommandText=sql_si;
   Command_n.Connection=Connection_n;
   exception_s="ExecuteReader()";
   DataReader_n=Command_n.ExecuteReader();
   z_n.db_affected_cnt=0;z_n.db_column_cnt=z_n.db_record_cnt=0;
   z_n.db_error_s="";z_n.db_i_error_s="";
   row_state_i=0;
   z_n.db_column_cnt=0;
   column_cnt=0;
   // row_state_i: 0 means a new result set, 1 means read the next row, 2 means
   // the current row continues.
   for(;;){
    // Runs for each new result set: checks its column count, finds the Z_CANCEL column and adds
    // its RecordsAffected.
    if(0>=row_state_i){
     z_n.db_column_cnt=DataReader_n.FieldCount;
     // A first set of 4 columns followed by one of 3 fails with err_s "COLUMN_CNT 4->3".
     if(0==column_cnt)column_cnt=z_n.db_column_cnt;
     else{
      if(column_cnt!=z_n.db_column_cnt){
       z_n.err_s="COLUMN_CNT "+column_cnt+"->"+z_n.db_column_cnt;
       return this.error(sql_si);
      }
     }
     exception_s="getGetName(...)";
     z_n.db_cancel=-1;
     for(i=0;i<=z_n.db_column_cnt-1;i++)
      if(true==z_n.equal_b(DataReader_n.GetName(i),"Z_CANCEL")){
       z_n.db_cancel=i;break;
      }
     row_affected=DataReader_n.RecordsAffected;
     // ADO.NET gives -1 for SELECT statements; it counts as 0.
     if(0>row_affected)row_affected=0;
     z_n.db_affected_cnt=z_n.db_affected_cnt+row_affected;
    }
    exception_s="Read()";
    if(1>=row_state_i){
     // The limit counts rows over all result sets, and fin clears it after this call.
     if(0!=z_n.sql_limit && z_n.db_record_cnt>=z_n.sql_limit){
      return fin();
     }
     read_b=DataReader_n.Read();
     if(false==read_b){
      exception_s="NextResult()";
      read_b=DataReader_n.NextResult();
      if(false==read_b){
       return this.fin();
      }
      row_state_i=0;continue;
     }
     z_n.db_record_cnt++;
     column=0;out_s="";
    }
    if(column>=z_n.db_column_cnt){
     row_state_i=1;continue;
    }
    if(true==DataReader_n.IsDBNull(column))value="";
    else if(-1!=z_n.index(dbtype_sx,DataReader_n.GetDataTypeName(column))){
     value=z_n.date_time_s(DataReader_n.GetDateTime(column),0);
     // For the type name DATE the formatted value is cut to its first 8 characters.
     if(true==z_n.equal_b(DataReader_n.GetDataTypeName(column),"DATE"))
      value=z_n.substring_s(value,0,8);
    }
    else{
     value=z_n.trim_end_s(DataReader_n.GetValue(column).ToString());
     // ToString of a byte array yields its type name, so the value is rebuilt from to_string_s of
     // each byte.
     if(true==z_n.equal_b(value,"System.Byte[]")){
      value="";
      byte[] bytes_byte=(byte[])DataReader_n.GetValue(column);
      for(int i=0;i<=z_n.length(bytes_byte)-1;i++){
       value=value+z_n.to_string_s(bytes_byte[i]);
      }
     }
    }
    column++;
    if(OFF==sw_file){
     // Row values are appended in order to a flat list; db_column_cnt gives the row width.
     z_n.add_v(data_ai,value);row_state_i=2;continue;
    }
    ii_zz_l csv_n=new ii_zz_l();
    out_s=out_s+z_n.csv_out_s(csv_n,value,file_si);
    // csv_n.s, set by csv_out_s, separates columns; a row is written once its last column is
    // formatted.
    if(column!=z_n.db_column_cnt)out_s=out_s+csv_n.s;
    else{
     b=write_n.write_b(out_s);
     if(false==b){
      return this.error(sql_si);
     }
    }
    row_state_i=2;
   }
  }catch(Symfoware.SymfowareException e_ni){
   sql_error(e_ni);
   return this.error(sql_si);
  }catch(System.Exception e){
   z_n.err_s=exception_s+":"+z_n.message_s(e);
   return this.error(sql_si);
  }
 }
 private int error_set(string sql_si){
  z_n.db_error_s=z_n.db_c+"?";
  z_n.db_i_error_s="ERROR";
  return this.error(sql_si);
 }
 private int error(string sql_si){
  // err3_s holds the statement text only when sw_cgi is 0.
  rc=5;
  if(0==z_n.sw_cgi)z_n.err3_s=sql_si;
  else z_n.err3_s="";
  return this.fin();
 }
 private int fin(){
  write_n.close_v();
  z_n.sql_limit=0;
  // The reader may be null before the first query, so a failing Close is ignored.
  try{
   DataReader_n.Close();
  }catch(System.Exception e){};
  return rc;
 }
 private void sql_error(Symfoware.SymfowareException e_ni){
  z_n.err_s="";
  z_n.db_i_error_s="ERROR";
  // Messages of all errors are joined without a separator; the code comes from the last error,
  // since i equals Count after the loop.
  for(i=0;i<=e_ni.Errors.Count-1;i++)
   z_n.err_s=z_n.err_s+e_ni.Errors[i].Message;
  z_n.db_error_s=z_n.db_c+e_ni.Errors[i-1].Number.ToString();
  // Listed values of db_error_s select a more specific db_i_error_s class; unlisted codes stay
  // ERROR.
  if(true==z_n.equal_b(z_n.db_error_s,"F-3003","F-3100","F-3505","F-4061","F-4675"))
   z_n.db_i_error_s="EXIST";
  else if(true==z_n.equal_b(z_n.db_error_s,"F-3101","F-3600"))
   z_n.db_i_error_s="NOT_EXIST";
  else if(true==z_n.equal_b(z_n.db_error_s,"F-???"))
   z_n.db_i_error_s="DUPLICATE_KEY";
 }
 public int transaction(int commit_ii){
  int result_i=0;
  // NOT_TRANSACTION returns at once; with no transaction open the result is also 0.
  if(z_n.NOT_TRANSACTION==commit_ii)return 0;
  if(ON==sw_transaction){
   try{
    if(z_n.COMMIT==commit_ii){
     Transaction_n.Commit();z_mt_n.trace_v(0,"#####(COMMIT TRANSACTION)#####");
    }else{
     Transaction_n.Rollback();z_mt_n.trace_v(0,"#####(ROLLBACK TRANSACTION)#####");
    }
   }catch(System.Exception e){
    z_n.err_s="Transaction/"+z_n.message_s(e);
    z_n.db_i_error_s="ERROR";
    result_i=1;
   }
   // Cleared even if Commit or Rollback threw.
   sw_transaction=OFF;
  }
  return result_i;
 }
 public void close_v(int commit_ii){
  // Failures to end the transaction or close are ignored; both flags end up off.
  this.transaction(commit_ii);
  if(OFF!=sw_sql){
   try{
    Connection_n.Close();
   }catch(System.Exception e){}
  }
  sw_sql=OFF;
  // A transaction left open ends with the connection.
  sw_transaction=OFF;
 }
}
