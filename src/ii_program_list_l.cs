using System.Collections;
/// <summary>
/// The stack of running programs (ii_program_l): the last element is the current program, the
/// earlier ones are its callers.
/// </summary>
public class ii_program_list_l{
 public ArrayList a=new ArrayList();
}
