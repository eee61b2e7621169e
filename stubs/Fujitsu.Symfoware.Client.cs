// Stands in for Fujitsu's Symfoware .NET client (Fujitsu.Symfoware.Client): hands the work to Npgsql and
// PostgreSQL. Only what ii_sql2f_l uses; a PostgreSQL error becomes a SymfowareException.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Npgsql;
namespace Fujitsu.Symfoware.Client{
 public class SymfowareConnection:IDbConnection{
  public NpgsqlConnection pg_n=new NpgsqlConnection();
  // Npgsql names the connect timeout "Timeout"; every other key passes as it is.
  public string ConnectionString{
   get{return pg_n.ConnectionString;}
   set{pg_n.ConnectionString=Regex.Replace(value,@"(^|;)\s*connect timeout\s*=","$1Timeout=",RegexOptions.IgnoreCase);}
  }
  public int ConnectionTimeout=>pg_n.ConnectionTimeout;
  public string Database=>pg_n.Database;
  public ConnectionState State=>pg_n.State;
  public void Open(){pg_n.Open();}
  public void Close(){pg_n.Close();}
  public void Dispose(){pg_n.Dispose();}
  public void ChangeDatabase(string name_s){pg_n.ChangeDatabase(name_s);}
  public IDbTransaction BeginTransaction(){return pg_n.BeginTransaction();}
  public IDbTransaction BeginTransaction(IsolationLevel level_n){return pg_n.BeginTransaction(level_n);}
  public IDbCommand CreateCommand(){return new SymfowareCommand(pg_n.CreateCommand());}
 }
 public class SymfowareCommand:IDbCommand{
  public NpgsqlCommand pg_n;
  public SymfowareCommand(NpgsqlCommand pg_ni){pg_n=pg_ni;}
  public string CommandText{get{return pg_n.CommandText;}set{pg_n.CommandText=value;}}
  public int CommandTimeout{get{return pg_n.CommandTimeout;}set{pg_n.CommandTimeout=value;}}
  public CommandType CommandType{get{return pg_n.CommandType;}set{pg_n.CommandType=value;}}
  public IDbConnection Connection{
   get{return pg_n.Connection;}
   set{pg_n.Connection=value is SymfowareConnection s_n?s_n.pg_n:(NpgsqlConnection)value;}
  }
  public IDbTransaction Transaction{get{return pg_n.Transaction;}set{pg_n.Transaction=(NpgsqlTransaction)value;}}
  public IDataParameterCollection Parameters=>pg_n.Parameters;
  public UpdateRowSource UpdatedRowSource{get{return pg_n.UpdatedRowSource;}set{pg_n.UpdatedRowSource=value;}}
  public void Cancel(){pg_n.Cancel();}
  public void Prepare(){pg_n.Prepare();}
  public void Dispose(){pg_n.Dispose();}
  public IDbDataParameter CreateParameter(){return pg_n.CreateParameter();}
  public int ExecuteNonQuery(){return SymfowareException.run(()=>pg_n.ExecuteNonQuery());}
  public object ExecuteScalar(){return SymfowareException.run(()=>pg_n.ExecuteScalar());}
  public IDataReader ExecuteReader(){return ExecuteReader(CommandBehavior.Default);}
  public IDataReader ExecuteReader(CommandBehavior behavior_n){
   return new SymfowareDataReader(SymfowareException.run(()=>pg_n.ExecuteReader(behavior_n)));
  }
 }
 // Forwards to Npgsql's reader; names and type names read upper-case as Symfoware's (PostgreSQL folds to
 // lower case), later errors as SymfowareException.
 public class SymfowareDataReader:IDataReader{
  public NpgsqlDataReader pg_n;
  public SymfowareDataReader(NpgsqlDataReader pg_ni){pg_n=pg_ni;}
  public string GetDataTypeName(int i){
   string name_s=pg_n.GetDataTypeName(i);
   // Only these two PostgreSQL type names are turned into upper-case names; any other, such as
   // numeric or character varying, comes back in Npgsql's own lower-case form.
   return "timestamp without time zone"==name_s?"TIMESTAMP":"date"==name_s?"DATE":name_s;
  }
  public string GetName(int i){return pg_n.GetName(i).ToUpperInvariant();}
  public bool Read(){return SymfowareException.run(()=>pg_n.Read());}
  public bool NextResult(){return SymfowareException.run(()=>pg_n.NextResult());}
  public void Close(){pg_n.Close();}
  public void Dispose(){pg_n.Dispose();}
  public int Depth=>pg_n.Depth;
  public bool IsClosed=>pg_n.IsClosed;
  public int RecordsAffected=>pg_n.RecordsAffected;
  public int FieldCount=>pg_n.FieldCount;
  public object this[int i]=>pg_n[i];
  public object this[string name_s]=>pg_n[name_s];
  public DataTable GetSchemaTable(){return pg_n.GetSchemaTable();}
  public bool GetBoolean(int i){return pg_n.GetBoolean(i);}
  public byte GetByte(int i){return pg_n.GetByte(i);}
  public long GetBytes(int i,long o,byte[] b,int bo,int n){return pg_n.GetBytes(i,o,b,bo,n);}
  public char GetChar(int i){return pg_n.GetChar(i);}
  public long GetChars(int i,long o,char[] b,int bo,int n){return pg_n.GetChars(i,o,b,bo,n);}
  public IDataReader GetData(int i){return pg_n.GetData(i);}
  public DateTime GetDateTime(int i){return pg_n.GetDateTime(i);}
  public decimal GetDecimal(int i){return pg_n.GetDecimal(i);}
  public double GetDouble(int i){return pg_n.GetDouble(i);}
  public Type GetFieldType(int i){return pg_n.GetFieldType(i);}
  public float GetFloat(int i){return pg_n.GetFloat(i);}
  public Guid GetGuid(int i){return pg_n.GetGuid(i);}
  public short GetInt16(int i){return pg_n.GetInt16(i);}
  public int GetInt32(int i){return pg_n.GetInt32(i);}
  public long GetInt64(int i){return pg_n.GetInt64(i);}
  public int GetOrdinal(string name_s){return pg_n.GetOrdinal(name_s);}
  public string GetString(int i){return pg_n.GetString(i);}
  public object GetValue(int i){return pg_n.GetValue(i);}
  public int GetValues(object[] values_a){return pg_n.GetValues(values_a);}
  public bool IsDBNull(int i){return pg_n.IsDBNull(i);}
 }
 public class SymfowareError{
  public string Message;
  public int Number;
 }
 public class SymfowareException:Exception{
  public List<SymfowareError> Errors=new List<SymfowareError>();
  public SymfowareException(PostgresException e_ni):base(e_ni.MessageText,e_ni){
   int number_i=-1;
   // A SQLSTATE outside these seven codes leaves Number at -1.
   if(-1!=Array.IndexOf(new[]{"42P07","42710","42P06"},e_ni.SqlState))number_i=-3003;      // EXIST
   else if(-1!=Array.IndexOf(new[]{"42P01","42704","42703","42883"},e_ni.SqlState))number_i=-3101; // NOT_EXIST
   Errors.Add(new SymfowareError{Message=e_ni.MessageText,Number=number_i});
  }
  // Runs one Npgsql call, turning a server error into a SymfowareException.
  public static T run<T>(Func<T> f_n){
   try{return f_n();}catch(PostgresException e){throw new SymfowareException(e);}
  }
 }
}
