/*
 * Runs SQL text against a Firebird database over one lazily opened connection and one reused
 * command object, and returns 0 on success or 5 on failure. Each sql call reconnects when no
 * connection is open or the user ID changed. It turns BEGIN TRAN, COMMIT and ROLLBACK into
 * transaction calls, and otherwise executes the text and walks every result set. Column values
 * become strings that are appended to the caller's list or formatted into delimited lines for the
 * file writer. Results, counts and error texts go into fields of the shared z_n object, and every
 * exit passes through fin, which closes the writer and reader and clears the row limit.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Firebird=FirebirdSql.Data.FirebirdClient;
public class ii_sql2d_l{
 private ii_z_l  z_n;
 private ii_z_mt_l z_mt_n;
 /// <summary>
 /// 1 while Connection_n is open and Command_n exists; only close_v sets it back to 0.
 /// </summary>
 private int sw_sql=0;
 /// <summary>
 /// 1 while Transaction_n is open and attached to Command_n.
 /// </summary>
 private int sw_transaction=0;
 private int OFF=0;
 private int ON=1;
 /// <summary>
 /// User ID of the open connection, compared on each call to decide whether to reconnect.
 /// </summary>
 private string user_id_s="";
 private string connection_s="";
 /// <summary>
 /// Connection string without credentials; the user ID and password are appended each time a
 /// connection opens.
 /// </summary>
 private string connection0_s="";
 /// <summary>
 /// Data type names whose values are read with GetDateTime and formatted by date_time_s instead of
 /// ToString.
 /// </summary>
 private string[] dbtype_sx   ={"date","date_time","timestamp",
                                "timestamp with time zone","timestamptz",
                                "DATE","DATETIME","TIMESTAMP",
                                "DBTYPE_DATE","DBTYPE_DBDATE",
                                "DBTYPE_DBTIME","DBTYPE_DBTIMESTAMP","DBTYPE_FILETIME"
                               };
 /// <summary>
 /// i and column are fields, so the loops in sql and sql_error share i; column is the index of the
 /// next value in the current row, and rc is what fin returns.
 /// </summary>
 private int i,column,rc=0,sw_file;
 private System.Data.IDbConnection Connection_n;
 private System.Data.IDbTransaction Transaction_n;
 private System.Data.IDbCommand Command_n;
 private System.Data.IDataReader DataReader_n;
 private ii_write_l write_n;
 private string out_s;
 /// <summary>
 /// Label of the step in progress, put before the message of a non-Firebird exception in err_s,
 /// e.g. "Open():" followed by the message.
 /// </summary>
 private string exception_s="";
 public ii_sql2d_l(ii_z_l z_ni,ii_z_mt_l z_mt_ni){
  string separator_s;
  z_n=z_ni;
  z_mt_n=z_mt_ni;
  write_n=new ii_write_l(z_n);
  Connection_n=new Firebird.FbConnection();
  if(OFF!=sw_sql)this.close_v(z_n.COMMIT);
  connection0_s="Server="+z_n.server_name_s+";";
  // The separator follows the first character of instance_s: instance_s "/data" with system_s "AB"
  // gives /data/I/DATABASE/AB.I/I_AB.FDB, and any other first character gives backslashes.
  separator_s="\\";if(true==z_n.equal_b(z_n.substring_s(z_n.instance_s,0,1),"/"))separator_s="/";
  connection0_s=connection0_s
               +";Database="+z_n.instance_s+separator_s
               +"I"+separator_s+"DATABASE"+separator_s+z_n.system_s+".I"+separator_s+"I_"+z_n.system_s+".FDB;"
               +"connect timeout="+z_n.timeout_connect+";Charset=UNICODE_FSS;";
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
   // Only the exact command SQL empties data_ai; with other commands new values are appended after
   // earlier contents.
   if(true==z_n.equal_b(command_si,"SQL"))
    z_n.clear_v(data_ai);
   // A different user ID forces reconnect; the open transaction is dropped without commit or
   // rollback because NOT_TRANSACTION makes transaction() return at once, and goes with the connection.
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
   // A command starting with FILE sends rows to file_si instead of data_ai; if the file cannot be
   // opened, nothing runs and 5 is returned.
   if(true==z_n.starts_with_b(command_si,"FILE")){
    sw_file=ON;
    if(false==write_n.open_b(file_si,add_si,encode_si))
     return this.error(sql_si);
   }else sw_file=OFF;
   sql_key_s=z_n.to_upper_s(sql_si);
   // Spaces after BEGIN are skipped and TRAN is matched in any case, so "begin   transaction"
   // starts a transaction; another BEGIN while one is open changes nothing and returns 0.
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
   if(true==z_n.starts_with_b(sql_key_s,"COMMIT ")){
    // COMMIT and ROLLBACK are caught only with a trailing space, otherwise the text runs as SQL;
    // with no transaction open both still return 0.
    if(0!=this.transaction(z_n.COMMIT))return this.error(sql_si);
    return this.fin();
   }
   if(true==z_n.starts_with_b(sql_key_s,"ROLLBACK ")){
    if(0!=this.transaction(z_n.ROLLBACK))return this.error(sql_si);
    return this.fin();
   }
   // Keeps the previous statement in sql_old_s before recording the current one in sql_s.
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
   // row_state_i is a state, not a count: 0 means a new result set, so the header
   // is read again; 1 means the next row is needed; 2 means the current row continues. Example: 2
   // columns, 1 row gives 0 -> read -> 2 -> 2 -> 1 -> read fails -> NextResult.
   for(;;){
    if(0>=row_state_i){
     z_n.db_column_cnt=DataReader_n.FieldCount;
     // The first result set fixes the column count; a later set with 3 columns after 2 sets err_s
     // to "COLUMN_CNT 2->3" and fails the call.
     if(0==column_cnt)column_cnt=z_n.db_column_cnt;
     else{
      if(column_cnt!=z_n.db_column_cnt){
       z_n.err_s="COLUMN_CNT "+column_cnt+"->"+z_n.db_column_cnt;
       return this.error(sql_si);
      }
     }
     exception_s="getGetName(...)";
     z_n.db_cancel=-1;
     // db_cancel is the index of the first column named Z_CANCEL in the current result set, or -1.
     for(i=0;i<=z_n.db_column_cnt-1;i++)
      if(true==z_n.equal_b(DataReader_n.GetName(i),"Z_CANCEL")){
       z_n.db_cancel=i;break;
      }
     row_affected=DataReader_n.RecordsAffected;
     // ADO.NET reports -1 for SELECT statements; such values count as 0 in the running total.
     if(0>row_affected)row_affected=0;
     z_n.db_affected_cnt=z_n.db_affected_cnt+row_affected;
    }
    exception_s="Read()";
    if(1>=row_state_i){
     // A nonzero sql_limit stops reading once that many rows have been counted across all result
     // sets; fin resets it, so the limit applies to one call.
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
    // A NULL becomes an empty string, the same as empty text.
    if(true==DataReader_n.IsDBNull(column))value="";
    else if(-1!=z_n.index(dbtype_sx,DataReader_n.GetDataTypeName(column))){
     value=z_n.date_time_s(DataReader_n.GetDateTime(column),0);
     // For the type name DATE only the first 8 characters of the formatted value are kept.
     if(true==z_n.equal_b(DataReader_n.GetDataTypeName(column),"DATE"))
      value=z_n.substring_s(value,0,8);
    }
    else{
     value=z_n.trim_end_s(DataReader_n.GetValue(column).ToString());
     // ToString of a byte array yields its type name, so the value is rebuilt by joining
     // to_string_s of each byte with no separator.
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
     // Values form one flat list, row after row; db_column_cnt tells the caller how many values
     // make a row.
     z_n.add_v(data_ai,value);row_state_i=2;continue;
    }
    ii_zz_l csv_n=new ii_zz_l();
    // csv_out_s formats the value and sets csv_n.s, the text put between columns; the line is
    // written when its last column is added.
    out_s=out_s+z_n.csv_out_s(csv_n,value,file_si);
    if(column!=z_n.db_column_cnt)out_s=out_s+csv_n.s;
    else{
     b=write_n.write_b(out_s);
     if(false==b){
      return this.error(sql_si);
     }
    }
    row_state_i=2;
   }
  }catch(Firebird.FbException e_ni){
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
  // err3_s keeps the failing statement only when sw_cgi is 0.
  rc=5;
  if(0==z_n.sw_cgi)z_n.err3_s=sql_si;
  else z_n.err3_s="";
  return this.fin();
 }
 private int fin(){
  // The reader may still be null before the first query, so a failing Close is ignored.
  write_n.close_v();
  z_n.sql_limit=0;
  try{
   DataReader_n.Close();
  }catch(System.Exception e){};
  return rc;
 }
 private void sql_error(Firebird.FbException e_ni){
  string[] result_sx;
  z_n.err_s="";
  z_n.db_i_error_s="ERROR";
  z_n.db_error_s="D-?";
  z_n.err_s=e_ni.Message;
  // Newlines become spaces and text up to and including "Dynamic SQL Error " is cut off.
  z_n.err_s=z_n.replace_s(z_n.replace_s(z_n.err_s,"\r\n"," "),"\n"," ");
  if(-1!=(i=z_n.index(z_n.err_s,"Dynamic SQL Error ")))
   z_n.err_s=z_n.substring_s(z_n.err_s,i+18);
  // The fifth space-separated word is the code: "SQL error code = -204 ..." splits into SQL,
  // error, code, =, -204 and gives D-204.
  if(-1!=z_n.index(z_n.err_s,"SQL error code = ")){
   result_sx=z_n.split_sx(z_n.err_s,' ');
   z_n.db_error_s="D"+result_sx[4];
  }
  // Only when no code was found is the message searched for known phrases.
  if(true==z_n.equal_b(z_n.db_error_s,"D-?")){
   if(-1!=z_n.index(z_n.err_s," already exists"))z_n.db_i_error_s="EXIST";
   else if(-1!=z_n.index(z_n.err_s," does not exist")
        || -1!=z_n.index(z_n.err_s," not found") )
        z_n.db_i_error_s="NOT_EXIST";
   else if(-1!=z_n.index(z_n.err_s,"violation of PRIMARY or UNIQUE KEY constrain"))
        z_n.db_i_error_s="DUPLICATE_KEY";
  }
  // D-204 and D-607 are classed NOT_EXIST whatever the phrase matching found.
  if(z_n.equal_b(z_n.db_error_s,"D-204","D-607"))z_n.db_i_error_s="NOT_EXIST";
 }
 public int transaction(int commit_ii){
  int result_i=0;
  // Returns 0 for NOT_TRANSACTION or when no transaction is open; otherwise commits or rolls back,
  // and returns 1 with err_s set if that throws.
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
   // Cleared even when Commit or Rollback threw, so the next BEGIN TRAN starts a fresh
   // transaction.
   sw_transaction=OFF;
  }
  return result_i;
 }
 public void close_v(int commit_ii){
  // Failures to end the transaction or close are not returned; close_v always leaves both flags
  // off.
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
