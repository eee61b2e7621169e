using System;
using System.IO;
using System.Text;
/// <summary>
/// The text file writer of the FILE command: one file open at a time, one line per write_b.
/// </summary>
public class ii_write_l{
 private ii_z_l z_n;
 private StreamWriter writer_n=null;
 public ii_write_l(ii_z_l z_ni){
  z_n=z_ni;
 }
 // Opens file to append when add is not empty, else anew; encode names the encoding (UTF-8 without BOM when empty).
 public bool open_b(string file_si,string add_si,string encode_si){
  Encoding e_n;
  try{
   e_n=z_n.equal_b(encode_si,"")?Encoding.UTF8:Encoding.GetEncoding(encode_si);
   if(65001==e_n.CodePage)e_n=new UTF8Encoding(false);
   writer_n=new StreamWriter(file_si,false==z_n.equal_b(add_si,""),e_n);
   return true;
  }catch(Exception e){
   z_n.err_s=z_n.message_s(e);
   return false;
  }
 }
 public bool write_b(string line_si){
  try{
   writer_n.WriteLine(line_si);
   return true;
  }catch(Exception e){
   z_n.err_s=z_n.message_s(e);
   return false;
  }
 }
 // Closes the file when it is open; does nothing otherwise.
 public void close_v(){
  if(null==writer_n)return;
  try{
   writer_n.Close();
  }catch(Exception e){
   z_n.err_s=z_n.message_s(e);
  }
  writer_n=null;
 }
}
