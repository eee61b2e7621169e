using System;
using System.Collections;
/// <summary>
/// One running program of a job: its data items and SQL state, and the lookups that set_data_b
/// (ii_program_l.set_data_b.cs) rests on.
/// </summary>
public partial class ii_program_l{
 public ii_z_l z_n;
 public ii_z_mt_l z_mt_n;
 public ArrayList data_a=new ArrayList();          // element 0 is the start item, not a column
 public ArrayList set_a=new ArrayList();           // element 0 is the start item, not a column
 public ArrayList work_a=new ArrayList();
 public ArrayList table_a=new ArrayList();
 public ArrayList join_a=new ArrayList();
 public ArrayList join_alias_my_a=new ArrayList();
 public ArrayList sql0_a=new ArrayList();          // the last SQL's values, row after row
 public ArrayList keep_a=new ArrayList();          // "KEEP-n=SQL", "FILE-n=SQL"
 public int[] sql_record_cnt_ix=new int[6];
 public int[] sql_column_cnt_ix=new int[6];
 public string[] text_sx={"","","","","","",""};
 public int C_ERROR=0;
 public int[] CONTROL_IX=new int[1];
 public bool sw_security_b=false;
 public ii_data_l now_n=null;
 public string now_kind_s="";
 public ii_data_l read1_n=new ii_data_l();
 public ii_data_l read2_n=new ii_data_l();
 public string program_s="",table_s="",table_alias_s="",sql_select_s="";
 public string where_and_s="",order_by_s="",group_by_s="",having_s="";
 public int order_count=0,file_record_cnt=0,file_column_cnt=0;
 public string job_permission_s="",sql_permission_s="",login_id_s="";
 public string arg_s="",code_s="",code39_s="",jan_s="",digit11_s="",full_size_s="";
 public string date_s="",date_good_s="",date_time_s="",date_time_good_s="",next_s="";
 public string upper_s="",lower_s="",space_s="",edit_s="",edit_error_s="",environment_s="";
 public string wmi_s="",o_o_s="",data_name_all_s="",program_name_data_s="",program_name_key_s="";
 public string find_char_s="",find_char_not_s="",find_char_last_s="",find_char_last_not_s="";
 public string find_string_s="",find_string_not_s="",find_string_last_s="",find_string_last_not_s="";
 public int find_name_i=0;
 public ii_data_l find_name_data_n;
 public ii_data_l set_data_data_n;
 public string set_data_data_s="";
 public char set_data_type_c=' ';
 public ii_program_l(ii_z_l z_ni,ii_z_mt_l z_mt_ni){
  z_n=z_ni;
  z_mt_n=z_mt_ni;
  z_n.add_v(data_a,new ii_data_l());
  z_n.add_v(set_a,new ii_data_l());
 }
 public bool set_data_err_b(string s_si){
  z_n.err_s="Data name \""+s_si+"\" is not right";
  return false;
 }
 public bool set_data_err2_b(string x_si){
  z_n.err_s="Data name \""+x_si+"\" is not right(@...)";
  return false;
 }
 public bool now_kind_b(){
  return null!=now_n;
 }
 /// <summary>
 /// Finds the item named name (upper-cased, trimmed) in a from find_name_i on; find_name_i and
 /// find_name_data_n tell where.
 /// </summary>
 public bool find_name_b(string name_si,ArrayList a_ni){
  string s=z_n.trim_s(z_n.to_upper_s(name_si));
  for(;z_n.count(a_ni)>find_name_i;find_name_i++){
   find_name_data_n=(ii_data_l)z_n.get_n(a_ni,find_name_i);
   if(true==z_n.equal_b(z_n.trim_s(z_n.to_upper_s(find_name_data_n.name_s)),s))return true;
  }
  find_name_data_n=null;
  return false;
 }
 /// <summary>
 /// Finds the item named name in a; set_data_data_n, _s and _type_c take the item, its value and
 /// its type mark.
 /// </summary>
 public bool set_data_data_b(string name_si,ArrayList a_ni){
  find_name_i=0;
  if(false==find_name_b(name_si,a_ni))return false;
  set_data_data_n=find_name_data_n;
  set_data_data_s=set_data_data_n.data_s;
  set_data_type_c=1>z_n.length(set_data_data_n.type1_s)?' ':z_n.get_c(set_data_data_n.type1_s,0);
  return true;
 }
 /// <summary>
 /// set_data_data_b in the nearest calling program (program_s "NOT" is skipped).
 /// </summary>
 public bool set_old_data_data_b(string name_si){
  for(int i=z_n.count(z_mt_n.program_list_n.a)-2;0<=i;i--){
   ii_program_l a=(ii_program_l)z_n.get_n(z_mt_n.program_list_n.a,i);
   if(true==z_n.equal_b(a.program_s,"NOT"))continue;
   if(false==(a.set_data_data_b(name_si,a.data_a) || a.set_data_data_b(name_si,a.set_a)
           || a.set_data_data_b(name_si,a.work_a)))return false;
   set_data_data_n=a.set_data_data_n;set_data_data_s=a.set_data_data_s;set_data_type_c=a.set_data_type_c;
   return true;
  }
  return false;
 }
 /// <summary>
 /// Puts the kept step named name ("KEEP-n=SQL", "FILE-n=SQL" in keep_a), edited, into
 /// z_mt_n.sql_n.sql_a split at ';'.
 /// </summary>
 public void get_keep(string name_si){
  int j;
  z_n.clear_v(z_mt_n.sql_n.sql_a);
  for(int i=0;z_n.count(keep_a)>i;i++){
   string s=(string)z_n.get_n(keep_a,i);
   if(-1==(j=z_n.index(s,'='))
   || false==z_n.equal_b(z_n.trim_s(z_n.to_upper_s(z_n.substring_s(s,0,j))),name_si))continue;
   foreach(string a in z_n.split_sx(z_mt_n.edit_s(z_n.substring_s(s,j+1)),';'))
    z_n.add_v(z_mt_n.sql_n.sql_a,a);
   return;
  }
 }
 /// <summary>
 /// An ownership table name: kind letters (after the leading '_' up to the next '_') + "_" +
 /// permission + "_" + first letter of real_test [+ "_" + first letter of inp_out, for a W kind;
 /// an M kind has no input/output part].
 /// </summary>
 public string _pmx_s(string kind_si,string real_test_si,string inp_out_si,string permission_si){
  int i=z_n.index(kind_si,'_',1);
  string s=(-1==i?z_n.substring_s(kind_si,1):z_n.substring_s(kind_si,1,i-1))
          +"_"+permission_si+"_"+z_n.substring_s(real_test_si,0,1);
  if('M'!=z_n.get_c(s,0)&&false==z_n.equal_b(inp_out_si,""))s=s+"_"+z_n.substring_s(inp_out_si,0,1);
  return s;
 }
 /// <summary>
 /// Evaluates whole-number arithmetic (+ - * / % and parentheses) over numbers and names that
 /// set_data_b resolves into c.i; false with z_n.err_s set on an error.
 /// </summary>
 public bool compute_b(ii_zz_l c_ni,string s_si){
  ii_zz_l p=new ii_zz_l();
  if(false==compute_term_b(c_ni,p,s_si,0))return false;
  if(z_n.length(s_si)>p.i)return compute_err_b(s_si);
  return true;
 }
 // level 0: + -, level 1: * / %, level 2: a factor.
 private bool compute_term_b(ii_zz_l c_ni,ii_zz_l p_ni,string s_si,int level_ii){
  ii_zz_l b=new ii_zz_l();
  char o;
  if(2==level_ii)return compute_factor_b(c_ni,p_ni,s_si);
  if(false==compute_term_b(c_ni,p_ni,s_si,level_ii+1))return false;
  while(z_n.length(s_si)>p_ni.i && -1!=z_n.index(0==level_ii?"+-":"*/%",o=z_n.get_c(s_si,p_ni.i))){
   p_ni.i++;
   if(false==compute_term_b(b,p_ni,s_si,level_ii+1))return false;
   if('+'==o)c_ni.i=c_ni.i+b.i;
   else if('-'==o)c_ni.i=c_ni.i-b.i;
   else if('*'==o)c_ni.i=c_ni.i*b.i;
   else if(0==b.i){z_n.err_s="\""+s_si+"\" is not right(Zero,Divide)";return false;}
   else c_ni.i='/'==o?c_ni.i/b.i:c_ni.i%b.i;
  }
  return true;
 }
 private bool compute_factor_b(ii_zz_l c_ni,ii_zz_l p_ni,string s_si){
  ii_zz_l b=new ii_zz_l();
  int i;
  compute_blank_v(p_ni,s_si);
  if(z_n.length(s_si)<=p_ni.i)return compute_err_b(s_si);
  if('-'==z_n.get_c(s_si,p_ni.i)){
   p_ni.i++;
   if(false==compute_factor_b(c_ni,p_ni,s_si))return false;
   c_ni.i=-c_ni.i;
   return true;
  }
  if('('==z_n.get_c(s_si,p_ni.i)){
   p_ni.i++;
   if(false==compute_term_b(c_ni,p_ni,s_si,0))return false;
   if(z_n.length(s_si)<=p_ni.i || ')'!=z_n.get_c(s_si,p_ni.i))return compute_err_b(s_si);
   p_ni.i++;
  }else{
   for(i=p_ni.i;z_n.length(s_si)>p_ni.i && -1==z_n.index("+-*/%() ",z_n.get_c(s_si,p_ni.i));p_ni.i++);
   if(i==p_ni.i)return compute_err_b(s_si);
   c_ni.i=z_n.to_int(z_n.substring_s(s_si,i,p_ni.i-i),'-',0,1);
   if(false==z_n.return_b){
    if(false==set_data_b(b,new ii_zz_l(),z_n.substring_s(s_si,i,p_ni.i-i),1))return false;
    c_ni.i=z_n.to_int(b.s,'-',0,0);
    if(false==z_n.return_b)return compute_err_b(s_si);
   }
  }
  compute_blank_v(p_ni,s_si);
  return true;
 }
 private void compute_blank_v(ii_zz_l p_ni,string s_si){
  while(z_n.length(s_si)>p_ni.i && ' '==z_n.get_c(s_si,p_ni.i))p_ni.i++;
 }
 private bool compute_err_b(string s_si){
  z_n.err_s="\""+s_si+"\" is not right(Compute)";
  return false;
 }
}
