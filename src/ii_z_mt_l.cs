using System;
using System.Collections;
/// <summary>
/// Program-wide objects built from z_n: the trace writer (more members follow).
/// </summary>
public class ii_z_mt_l{
 public ii_z_l z_n;
 public ii_z_mt_l(ii_z_l z_ni){
  z_n=z_ni;
 }
 // Writes one trace line; level is kept for the caller's grouping.
 public void trace_v(int level_i,string text_s){
  System.Diagnostics.Trace.WriteLine(text_s);
 }
}
