using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
/// <summary>
/// Program-wide state (z_n) and the text, number and date helpers. Text helpers follow .NET's
/// ordinal rules; the fields that describe this machine and process are read in the constructor.
/// </summary>
public class ii_z_l{
 // Transaction ends.
 public int COMMIT=1,ROLLBACK=2,NOT_TRANSACTION=0;
 // Type letters of type1_s and type2_c.
 public string CHECK2_TYPE1_CHAR_S="C",CHECK2_TYPE1_NCHAR_S="N",CHECK2_TYPE1_DECIMAL_S="9",
               CHECK2_TYPE1_FLOAT_S="F",CHECK2_TYPE1_INT_S="I",CHECK2_TYPE1_DATETIME_S="D";
 public string CHECK2_TYPE2_CHAR_S="C",CHECK2_TYPE2_NCHAR_S="N",CHECK2_TYPE2_DECIMAL_S="9";
 // Errors and the database of the run.
 public string err_s="",err3_s="",db_error_s="",db_i_error_s="";
 public char db_c=' ';
 public int db_cancel=0,db_affected_cnt=0,db_column_cnt=0,db_record_cnt=0;
 public int sql_limit=0,timeout_connect=0,timeout_sql=0,sw_cgi=0,split_count=0,sql_count_123=0;
 public string sql_s="",sql_old_s="",server_name_s="",instance_s="",system_s="",db_soft_s="";
 // Set by to_int, to_decimal_d and to_double_o: the text was the number.
 public bool return_b=false;
 public char input_c=' ';
 // common_a[0] is the counter item.
 public ArrayList common_a=new ArrayList(),fix_a=new ArrayList();
 public string[] parameter_sx=new string[0];
 public string cgi_info_s="",cgi_info_begin_s="",cgi_info_job_s="",cgi_info_end_s="";
 public string exe_option_s="",exe_param_s="",font_org_s="",hh_s="",mm_s="",inp_out_s="",iv_s="";
 public string job_s="",job_name_s="",lang_s="",lang_system_s="";
 public string menu_kind_s="",menu_permission_s="",menu_security_s="";
 public string page_sw_s="",part_s="",password_s="",password64_check_s="",path_s="";
 public string person_s="",person_name_s="",person_permission_s="",person_security_s="",real_test_s="";
 public string receive_s="",receive_sw_s="",receive_lang_s="",receive_system_s="",receive_job_s="";
 public string receive_person_s="",receive_computer_name_s="";
 public string registry_s="",set_s="",setup_s="",system_name_s="",trim_trim_s="",x_s="";
 // This machine and process.
 public string computer_s="",dir_s="",os_drive_s="",os_ver_s="",exe_path_s="",exe_name_s="";
 public char os_c=' ',FRAMEWORK_C=' ';
 public ii_z_l(){
  ii_data_l counter_n=new ii_data_l();
  string exe_s=Path.GetFullPath(Environment.GetCommandLineArgs()[0]);
  // The machine name as _COMPUTER gives it, the form a table name can hold.
  computer_s=replace_s(to_upper_s(machine_name_s()),'-','_');
  // 'W' Windows (Win32NT), 'U' Unix, 'M' MacOSX.
  os_c=get_c(Environment.OSVersion.Platform.ToString(),0);
  os_ver_s=Environment.OSVersion.Version.ToString();
  dir_s=to_string_s(Path.DirectorySeparatorChar);
  // "C:" on Windows, "" where there is no drive.
  os_drive_s=Environment.GetEnvironmentVariable("SystemDrive")??"";
  exe_path_s=Path.GetDirectoryName(exe_s);
  exe_name_s=Path.GetFileName(exe_s);
  // The runtime's major version ('4' for .NET Framework 4.x).
  FRAMEWORK_C=get_c(to_string_s(Environment.Version.Major),0);
  counter_n.name_s="COUNTER";counter_n.data_s="0";counter_n.type1_s=CHECK2_TYPE1_INT_S;
  add_v(common_a,counter_n);
 }
 // ---- text ----
 // True when s equals any of the rest.
 public bool equal_b(string s_si,params string[] a_sxi){
  foreach(string a_s in a_sxi)if(string.Equals(s_si,a_s,StringComparison.Ordinal))return true;
  return false;
 }
 public bool equal_b(char c_ci,params char[] a_cxi){
  foreach(char a_c in a_cxi)if(a_c==c_ci)return true;
  return false;
 }
 public bool starts_with_b(string s_si,string a_si){
  return s_si.StartsWith(a_si,StringComparison.Ordinal);
 }
 // As String.Substring: out of range throws.
 public string substring_s(string s_si,int start_ii){
  return s_si.Substring(start_ii);
 }
 public string substring_s(string s_si,int start_ii,int length_ii){
  return s_si.Substring(start_ii,length_ii);
 }
 public string to_upper_s(string s_si){
  return s_si.ToUpperInvariant();
 }
 public string to_lower_s(string s_si){
  return s_si.ToLowerInvariant();
 }
 public string trim_s(string s_si){
  return s_si.Trim();
 }
 public string trim_end_s(string s_si){
  return s_si.TrimEnd();
 }
 public int length(string s_si){
  return s_si.Length;
 }
 public int length(byte[] a_bytei){
  return a_bytei.Length;
 }
 public char get_c(string s_si,int i_ii){
  return s_si[i_ii];
 }
 // Index or -1.
 public int index(string s_si,string a_si){
  return s_si.IndexOf(a_si,StringComparison.Ordinal);
 }
 public int index(string[] array_sxi,string value_si){
  return Array.IndexOf(array_sxi,value_si);
 }
 public int index(string s_si,char c_ci){
  return s_si.IndexOf(c_ci);
 }
 public int index(string s_si,char c_ci,int start_ii){
  return s_si.IndexOf(c_ci,start_ii);
 }
 public int last_index(string s_si,char c_ci){
  return s_si.LastIndexOf(c_ci);
 }
 public string replace_s(string s_si,string old_si,string new_si){
  return s_si.Replace(old_si,new_si);
 }
 public string replace_s(string s_si,char old_ci,char new_ci){
  return s_si.Replace(old_ci,new_ci);
 }
 public string[] split_sx(string s_si,char c_ci){
  return s_si.Split(c_ci);
 }
 // A byte as its number.
 public string to_string_s(byte b_bytei){
  return b_bytei.ToString(CultureInfo.InvariantCulture);
 }
 public string to_string_s(char c_ci){
  return c_ci.ToString();
 }
 public string to_string_s(int i_ii){
  return i_ii.ToString(CultureInfo.InvariantCulture);
 }
 // The part after the last '.', or the whole name.
 public string dot_string_s(string s_si){
  return substring_s(s_si,last_index(s_si,'.')+1);
 }
 public string new_line_s(){
  return Environment.NewLine;
 }
 // From position.i, the text up to the first char of delimiters goes to word.s (trimmed), that char to
 // delimiter.c, and position.i moves past it. None found: sw 1 is an error, sw 0 takes the rest.
 public bool word_b(ii_zz_l word_ni,ii_zz_l position_ni,ii_zz_l delimiter_ni,string s_si,string delimiters_si,int sw_ii){
  int i=s_si.IndexOfAny(delimiters_si.ToCharArray(),position_ni.i);
  delimiter_ni.c=' ';
  if(-1==i){
   if(1==sw_ii){err_s="\""+s_si+"\" is not right(no "+delimiters_si+")";return false;}
   i=length(s_si);
  }else delimiter_ni.c=get_c(s_si,i);
  word_ni.s=trim_s(substring_s(s_si,position_ni.i,i-position_ni.i));
  position_ni.i=(length(s_si)==i)?i:i+1;
  return true;
 }
 // Characters counted from 1 (a surrogate pair is one): from start, length of them (-1 to the end);
 // with sw_length 0 the third number is the last position. Out of range gives what is there.
 public string set_unicode_s(string s_si,int start_ii,int length_ii,int sw_length_ii){
  string r_s="";
  int n_i=0;
  long end_l=(-1==length_ii)?long.MaxValue:(0==sw_length_ii)?length_ii:(long)start_ii+length_ii-1;
  for(int i=0;length(s_si)>i;i++){
   if(!(0<i&&char.IsSurrogatePair(s_si,i-1)))n_i++;
   if(start_ii<=n_i&&end_l>=n_i)r_s=r_s+get_c(s_si,i);
  }
  return r_s;
 }
 // Characters, a surrogate pair counting one.
 public int unicode_length(string s_si){
  int n_i=0;
  for(int i=0;length(s_si)>i;i++)if(!(0<i&&char.IsSurrogatePair(s_si,i-1)))n_i++;
  return n_i;
 }
 // Display width: ASCII and half-width katakana 1, other characters 2.
 public int form_length(string s_si){
  int n_i=0;
  char c;
  for(int i=0;length(s_si)>i;i++){
   if(0<i&&char.IsSurrogatePair(s_si,i-1))continue;
   c=get_c(s_si,i);
   n_i+=(0x80>c||(0xFF61<=c&&0xFF9F>=c))?1:2;
  }
  return n_i;
 }
 // The text as one command-line argument: quoted, inner quotes as \", when it holds a blank or a quote.
 public string arg_set_s(string s_si){
  if(-1==index(s_si,' ')&&-1==index(s_si,'"'))return s_si;
  return "\""+replace_s(s_si,"\"","\\\"")+"\"";
 }
 // The character's code (set_data_b's 0x literal gives the character back).
 public int kind_code(char c_ci){
  return c_ci;
 }
 // 0..15, or -1 for a char that is no hex digit.
 public int hex(char c_ci){
  return index("0123456789ABCDEF",char.ToUpperInvariant(c_ci));
 }
 public string code39_s(string s_si){
  return "*"+s_si+"*";
 }
 // JAN/EAN check digit appended to 7 or 12 digits (weights 3,1 from the right); other text as it is.
 public string jan_s(string s_si){
  int n_i=0;
  if(!Regex.IsMatch(s_si,@"^([0-9]{7}|[0-9]{12})\z"))return s_si;
  for(int i=0;length(s_si)>i;i++)n_i+=(get_c(s_si,i)-'0')*(0==(length(s_si)-i)%2?1:3);
  return s_si+to_string_s((10-n_i%10)%10);
 }
 // Modulus 11 check digit appended (weights 2..7 from the right, 10 and 11 give 0); other text as it is.
 public string digit11_s(string s_si){
  int n_i=0;
  if(!Regex.IsMatch(s_si,@"^[0-9]+\z"))return s_si;
  for(int i=0;length(s_si)>i;i++)n_i+=(get_c(s_si,length(s_si)-1-i)-'0')*(2+i%6);
  n_i=11-n_i%11;
  return s_si+to_string_s(10<=n_i?0:n_i);
 }
 // Half-width to full-width: ASCII signs, letters and digits, the blank, half-width katakana (a voiced
 // mark joins the kana before it: ｶﾞ -> ガ, ﾊﾟ -> パ).
 public string full_size_s(string s_si){
  string k_s="。「」、・ヲァィゥェォャュョッーアイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワン゛゜";
  string r_s="";
  char c,p;
  for(int i=0;length(s_si)>i;i++){
   c=get_c(s_si,i);
   if(' '==c)c='\u3000';
   else if('!'<=c&&'~'>=c)c=(char)(c+0xFEE0);
   else if('\uFF61'<=c&&'\uFF9F'>=c){
    c=get_c(k_s,c-0xFF61);
    p=(0<length(r_s))?get_c(r_s,length(r_s)-1):' ';
    if(('゛'==c&&-1!=index("カキクケコサシスセソタチツテトハヒフヘホ",p))||('゜'==c&&-1!=index("ハヒフヘホ",p))
     ||('゛'==c&&'ウ'==p)){
     r_s=substring_s(r_s,0,length(r_s)-1);
     c=('ウ'==p)?'ヴ':(char)(p+('゛'==c?1:2));
    }
   }
   r_s=r_s+c;
  }
  return r_s;
 }
 // The text counted up by one at its right end; digits and letters carry (A09 -> A10, AZ -> BA, 99 -> 100).
 public string next_s(string s_si){
  int i=length(s_si)-1;
  char c;
  for(;0<=i;i--){
   c=get_c(s_si,i);
   if(-1==index("0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz",c))break;
   if(-1==index("9Zz",c))return substring_s(s_si,0,i)+(char)(c+1)+substring_s(s_si,i+1);
   s_si=substring_s(s_si,0,i)+('9'==c?'0':(char)(c-25))+substring_s(s_si,i+1);
  }
  // No digit or letter at the right end: as it is.
  if(length(s_si)-1==i)return s_si;
  // Carried past the first of them: a new 1, A or a.
  c=get_c(s_si,i+1);
  return substring_s(s_si,0,i+1)+('0'==c?'1':c)+substring_s(s_si,i+1);
 }
 // Value for a CSV (TSV for .tsv and .txt) line, quoted with doubled quotes where it holds the
 // separator, a quote or a line break; csv.s gets the separator.
 public string csv_out_s(ii_zz_l csv_ni,string s_si,string file_si){
  csv_ni.s=equal_b(to_upper_s(Path.GetExtension(file_si)),".TSV",".TXT")?"\t":",";
  if(-1==index(s_si,csv_ni.s)&&-1==index(s_si,'"')&&-1==index(s_si,'\r')&&-1==index(s_si,'\n'))return s_si;
  return "\""+replace_s(s_si,"\"","\"\"")+"\"";
 }
 // ---- numbers ----
 // The number in the text, else the default; return_b tells which. A leading sign char is its minus;
 // sw 1: the number alone, sw 0: blanks around it allowed.
 public int to_int(string s_si,char sign_ci,int default_ii,int sw_ii){
  int r_i=0;
  if(0==sw_ii)s_si=trim_s(s_si);
  if(0<length(s_si)&&sign_ci==get_c(s_si,0))s_si="-"+substring_s(s_si,1);
  return_b=Regex.IsMatch(s_si,@"^-?[0-9]+\z")
         &&int.TryParse(s_si,NumberStyles.AllowLeadingSign,CultureInfo.InvariantCulture,out r_i);
  return return_b?r_i:default_ii;
 }
 public decimal to_decimal_d(string s_si,char sign_ci,decimal default_di,int sw_ii){
  decimal r_d=0;
  if(0==sw_ii)s_si=trim_s(s_si);
  if(0<length(s_si)&&sign_ci==get_c(s_si,0))s_si="-"+substring_s(s_si,1);
  return_b=Regex.IsMatch(s_si,@"^-?([0-9]+\.?[0-9]*|\.[0-9]+)\z")
         &&decimal.TryParse(s_si,NumberStyles.AllowLeadingSign|NumberStyles.AllowDecimalPoint,CultureInfo.InvariantCulture,out r_d);
  return return_b?r_d:default_di;
 }
 // As to_decimal_d with the sign '-', and an exponent allowed.
 public double to_double_o(string s_si,double default_oi,int sw_ii){
  double r_o=0;
  if(0==sw_ii)s_si=trim_s(s_si);
  return_b=Regex.IsMatch(s_si,@"^-?([0-9]+\.?[0-9]*|\.[0-9]+)([eE][-+]?[0-9]+)?\z")
         &&double.TryParse(s_si,NumberStyles.Float,CultureInfo.InvariantCulture,out r_o);
  return return_b?r_o:default_oi;
 }
 public decimal decimal_d(int i_ii){
  return i_ii;
 }
 // ---- dates ----
 // yyyyMMdd HH:mm:ss.fff
 public string date_time_s(DateTime d_ni,int sw_ii){
  return d_ni.ToString("yyyyMMdd HH:mm:ss.fff",CultureInfo.InvariantCulture);
 }
 // The same form from a text (yyyyMMdd[ HH:mm:ss[.fff]] or one DateTime reads); other text as it is.
 public string date_time_s(string s_si,int sw_ii){
  DateTime d;
  if(!DateTime.TryParseExact(s_si,new string[]{"yyyyMMdd HH:mm:ss.fff","yyyyMMdd HH:mm:ss","yyyyMMdd"},
                             CultureInfo.InvariantCulture,DateTimeStyles.None,out d)
   &&!DateTime.TryParse(s_si,CultureInfo.InvariantCulture,DateTimeStyles.None,out d))return s_si;
  return date_time_s(d,sw_ii);
 }
 public string date_time_now_s(){
  return date_time_s(DateTime.Now,0);
 }
 // yyyyMMdd as yyyy/MM/dd; other text as it is.
 public string date_good_s(string s_si,int sw_ii){
  DateTime d;
  if(!DateTime.TryParseExact(s_si,"yyyyMMdd",CultureInfo.InvariantCulture,DateTimeStyles.None,out d))return s_si;
  return d.ToString("yyyy/MM/dd",CultureInfo.InvariantCulture);
 }
 // yyyyMMdd HH:mm:ss as yyyy/MM/dd HH:mm:ss; other text as it is.
 public string date_time_good_s(string s_si){
  DateTime d;
  if(!DateTime.TryParseExact(s_si,"yyyyMMdd HH:mm:ss",CultureInfo.InvariantCulture,DateTimeStyles.None,out d))return s_si;
  return d.ToString("yyyy/MM/dd HH:mm:ss",CultureInfo.InvariantCulture);
 }
 // A date-time written with / - : . or blanks (or starting yyyyMMdd) back into yyyyMMdd HH:mm:ss:
 // n 0 the date only, 1 to minutes, 2 to seconds. A text that is no date comes back as it is.
 public string date_time_edit_s(string s_si,int n_ii){
  int[] v_ix=new int[6];
  string[] p_sx=Regex.Replace(s_si,@"^\s*([0-9]{4})([0-9]{2})([0-9]{2})(?![0-9])","$1 $2 $3")
                 .Split(new char[]{'/','-',':','.',' '},StringSplitOptions.RemoveEmptyEntries);
  if(3>p_sx.Length||7<p_sx.Length)return s_si;
  for(int i=0;6>i&&p_sx.Length>i;i++){
   v_ix[i]=to_int(p_sx[i],' ',0,1);
   if(!return_b)return s_si;
  }
  try{
   DateTime d=new DateTime(v_ix[0],v_ix[1],v_ix[2],v_ix[3],v_ix[4],v_ix[5]);
   return d.ToString(0==n_ii?"yyyyMMdd":1==n_ii?"yyyyMMdd HH:mm":"yyyyMMdd HH:mm:ss",CultureInfo.InvariantCulture);
  }catch(ArgumentOutOfRangeException){
   return s_si;
  }
 }
 // ---- lists ----
 public void clear_v(ArrayList a_ai){
  a_ai.Clear();
 }
 public void add_v(ArrayList a_ai,object n_ni){
  a_ai.Add(n_ni);
 }
 // 0 when null.
 public int count(ArrayList a_ai){
  return (null==a_ai)?0:a_ai.Count;
 }
 public int count(string[] a_sxi){
  return (null==a_sxi)?0:a_sxi.Length;
 }
 public object get_n(ArrayList a_ai,int i_ii){
  return a_ai[i_ii];
 }
 // ---- environment ----
 public string message_s(Exception e_ni){
  return e_ni.Message;
 }
 public string get_tmp_path_s(){
  return Path.GetTempPath();
 }
 public string machine_name_s(){
  return Environment.MachineName;
 }
 public string user_name_s(){
  return Environment.UserName;
 }
 // The drives joined by ','.
 public string drives_s(){
  return string.Join(",",Environment.GetLogicalDrives());
 }
}
