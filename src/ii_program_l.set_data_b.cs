using System;
using System.Drawing;
using System.IO;
using System.Management;
using System.Windows.Forms;

using FirebirdSql.Data.FirebirdClient;
using IBM.Data.DB2;
using MySql.Data.MySqlClient;
using Npgsql;

public partial class ii_program_l
{
	/// <summary>
	/// Resolves one placeholder name from a job definition into its text in s_ni.s and a type mark
	/// in type_c_ni.c. The mark is '+' for counts, '-' for numeric literals, ' ' for plain strings,
	/// or a data item's type character. It returns false on an error; most error paths set
	/// z_n.err_s or go through set_data_err_b.
	/// </summary>
	public bool  set_data_b(  // data{1}or[data{2}]or[[data{3};][data{4}]] -> data{1}or[/data{2}/]
		ii_zz_l         s_ni                       // set-data
	,	ii_zz_l         type_c_ni                  // Type
	,	string          s_si                       // data{1}or[data{2}]or[[data{3};][data{4}]]
	,   int             sw_ii                      // 1=error end
	)
	{
		// Both outputs are reset first, so any early return leaves an empty string and a blank
		// type rather than a value from an earlier call.
		s_ni.s              = "";
		type_c_ni.c         = ' ';
		ii_data_l       a   = new ii_data_l();     // data
		ii_zz_l         c   = new ii_zz_l();       // 開始文字数 [
		ii_zz_l         d   = new ii_zz_l();       // 文字数 ;
		// A value of -1 in c.i means no [X;Y] slice was given, and the final step at the end tests
		// exactly this.
		c.i                 = -1;
		d.i                 = -1;
		int             f   = 0;                   // 追加
		int             i   = 0;
		// o stays 1 unless the bracket part holds ";;", which sets it to 0 before it is passed to
		// set_unicode_s.
		int           o   = 1;                   // or
		string          s   = "";                  // 文字列
		string          x   = "";                  // 抽出文字列
		string          y;                         // 文字列
		ii_zz_l         ah  = new ii_zz_l();       // Index
		ii_zz_l         ai	  = new ii_zz_l();      // work;
		ii_zz_l         aj	  = new ii_zz_l();      // ;]
		a                   = new ii_data_l();     // Set-Data
		string          ak  = " LIKE ";
		string          al  = "'";
		string          am  = "";                     // data_c
		string          an  = "";
		int             ao  = 0;                   // []内の左右処理
		string          ap  = "";                     // []内左右の左用変数
		string          aq  = "";
		string          ar  = "";
		string          @as  = "";
		// An empty name resolves to empty text and counts as success.
		if ( z_n.equal_b(s_si ,"")                                             ) { s_ni.s = ""; return true; } // ""はそのまま返す
		// A single-quoted literal is returned without its outer quotes, with doubled quotes
		// collapsed. For example 'IT''S' becomes IT'S. The length check needs at least two
		// characters, so a lone ' is not treated as a literal.
		if ( 1 < z_n.length(s_si) && '\'' == z_n.get_c(s_si ,0) && '\'' == z_n.get_c(s_si ,z_n.length(s_si) - 1) )
		{ s_ni.s = z_n.replace_s( z_n.substring_s( s_si , 1 , z_n.length(s_si) - 2 ) , "''" , "'" ); return true; }
		// From here y holds the trimmed, upper-cased name, so every name match below ignores case.
		// The raw s_si is still used for error text and for the bracket scan.
		y = z_n.trim_s( z_n.to_upper_s(s_si) );                                // 文字列
		// The state values are ordered on purpose. Each later stage tests "state >= bb", so a
		// lower bb falls through every stage after it. For example, bb = au (2) runs the set-data
		// lookup, which moves to av and then aw and finally az output. bb = ba (8) skips every
		// stage, because s_ni.s was already set by the numeric branch.
		int           at  =  1;  // Set-Data
		int           au  =  2;  // Set-Equal-Data
		int           av  =  3;  // SET-DATA-DATA
		int           aw  =  4;  // DATA-DATA
		int           ax  =  5;  // CHAR
		int           ay  =  6;  // STRING
		int           az  =  7;  // End
		int           ba  =  8;  // Number
		int           bb  =  0;  // Start
		// __TYPE[__DATA1;__DATA2]
		ah.i                = z_n.index( s_si ,'[' );                      // [Start-Point]
		// The form NAME[X;Y] takes a slice of the resolved value. X is a start position that must
		// not compute to 0, and Y is optional. Both go through compute_b, so they can be
		// expressions. If the bracket sits at index 0, this branch is skipped.
		if ( bb < ah.i )                                                       // [Start-Point]
		{　 while( true ) {                                                    // L[]
			y = z_n.to_upper_s( z_n.trim_s( z_n.substring_s( s_si , 0 , ah.i ) ) );
			ah.i++;                                                            // [Start-Point]
			// If nothing comes before the '[', the whole input is treated as the name and the
			// bracket scan is dropped. ah.i is reset to 0.
			if ( z_n.equal_b(y,"") ) { y = z_n.trim_s( z_n.to_upper_s(s_si) ); ah.i = 0; break; }
			if ( ! z_n.word_b( ai , ah , aj , s_si , ";]" , 1 ) ) { return false; } // SET-DATA1[X;Y]
			if ( ';' == aj.c )                             // ";]"
			{ while( true ) { if ( z_n.length(s_si) > ah.i && ' '  > z_n.get_c(s_si , ah.i) ) { ah.i++; } else { break; } }
			  if ( z_n.length(s_si) > ah.i && ';' == z_n.get_c(s_si,ah.i) ) { o = 0; ah.i++; }
			}
			if ( ! compute_b( c , ai.s ) ) { return false; } // Text Error_set ( s )
			// Position 0 is rejected because slice positions start at 1. The error names the
			// original expression, for example "(A-A)=0".
			if ( 0 == c.i ) { z_n.err_s = "\"(" + ai.s + ")=0\" is not right(Zero,Position)"; return false; }
			if ( ';' == aj.c ) // ";]"
			{ if ( ! z_n.word_b( ai , ah , aj , s_si , "]" , 1 ) ) { return false; } // SET-DATA2[
			  if ( ! compute_b( d , ai.s ) ) { return false; } // Text Error_set ( s )
			} // SET-DATA1[X;Y]
                        // Setting bb to at (1) still lets the name loop below run, but the
                        // numeric-literal check is skipped. A bracketed value is always treated as
                        // a name.
                        bb = at; break;
		}} // L[]
		// Numeric literals are tried before any name lookup, so text such as "12" or "-3.5" is
		// returned as-is with type '-' and is never looked up as a data name.
		if ( 0 == bb )                                                                                       // =9 -9 part
		{ int     bc                =  0;                                                                    // Work
		  while (true)
		  { z_n.to_decimal_d( s_si , '-' , z_n.decimal_d(0) , 0 ); if ( z_n.return_b ) { s_ni.s = s_si; type_c_ni.c = '-'; bb = ba; break; } // num [---]
		  z_n.to_double_o( s_si , 0 , 0 );         if ( z_n.return_b ) { s_ni.s = s_si; type_c_ni.c = '-'; bb = ba; break; } // num [---
		  s = z_n.to_upper_s(s_si);
		  // "0x" followed by one to four hex digits becomes a single character with that code, for
		  // example 0x41 gives 65, which is "A". Scanning stops at the first non-hex character, so
		  // 0x4Z gives the character with code 4.
		  if ( z_n.starts_with_b(s,"0X") &&  3 <= z_n.length(s) && 6 >= z_n.length(s) ) { i = 2; for ( ; z_n.length(s) > i ; i++ ) { if ( -1 == z_n.hex(z_n.get_c(s,i)) ) { break; } bc = bc * 16 + z_n.hex(z_n.get_c(s,i)); } // for
		    s_ni.s = z_n.to_string_s( (char)bc ) ; bb = ba; break; } // if ( 0X(5桁まで) ) // 16進数 0x20
		   break;
		  } // while
		} // if ( 0 == bb )
		// Loop
		string br;
		// This loop runs at most once. Each branch leaves it with break after setting bb, so the
		// loop is used as a block that can be exited early.
		while ( at >= bb ) // left[A,1:=,2$,3,4#,5,6]
		{ if ( z_n.length(y) > 2 ) { int cb = -1; // Not   Find
			// A suffix that starts with '@' at index 1 or later is split off into x and applied
			// after the value is resolved. For example NAME@LENGTH gives y = NAME and x = @LENGTH.
			// Names of two characters or fewer are never split.
			i = z_n.index( y , '@' , 1 ); if ( cb != i ) { x = z_n.to_upper_s( z_n.substring_s( y , i ) ); y = z_n.to_upper_s( z_n.substring_s( y , 0 , i ) ); } } // @COUNT
		if ( z_n.starts_with_b(y,"_") )
		{
		switch( br = y ) { // left
		case "_": s   =   " ";                 bb = ay;  break;
		case "_A":s   =    "@";                bb = ay;  break;
		case "_ARG":s   =    arg_s;                bb = ay;  break;
		case "_C":s   =    z_mt_n.db_n.c_s;                bb = ay;  break;
		case "_CGI_INFO":s   =    z_n.cgi_info_s;                bb = ay;  break;
		case "_CGI_INFO_BEGIN":s   =    z_n.cgi_info_begin_s;                bb = ay;  break;
		case "_CGI_INFO_JOB":s   =    z_n.cgi_info_job_s;                bb = ay;  break;
		case "_CGI_INFO_END":s   =    z_n.cgi_info_end_s;                bb = ay;  break;
		case "_CHECK1_TYPE":s   =    z_mt_n.db_n.CHECK1_TYPE_S;                bb = ay;  break;
		case "_CHECK2_TYPE1":s   =    z_n.CHECK2_TYPE1_CHAR_S+","+z_n.CHECK2_TYPE1_NCHAR_S+","+z_n.CHECK2_TYPE1_DECIMAL_S+","+z_n.CHECK2_TYPE1_DATETIME_S+","+z_n.CHECK2_TYPE1_FLOAT_S;                bb = ay;  break;
		case "_CHECK2_TYPE1_CHAR":s   =    z_n.CHECK2_TYPE1_CHAR_S;                       bb = ay;  break;
		case "_CHECK2_TYPE1_NCHAR":s   =    z_n.CHECK2_TYPE1_NCHAR_S;                     bb = ay;  break;
		case "_CHECK2_TYPE1_DECIMAL":s   =    z_n.CHECK2_TYPE1_DECIMAL_S;                 bb = ay;  break;
		case "_CHECK2_TYPE1_FLOAT":s   =    z_n.CHECK2_TYPE1_FLOAT_S;                     bb = ay;  break;
		case "_CHECK2_TYPE1_DATETIME":s   =    z_n.CHECK2_TYPE1_DATETIME_S;               bb = ay;  break;
		case "_CHECK2_TYPE1_INT":s   =    z_n.CHECK2_TYPE1_INT_S;                         bb = ay;  break;
		case "_CHECK2_TYPE2_CHAR":s   =    z_n.CHECK2_TYPE2_CHAR_S;                       bb = ay;  break;
		case "_CHECK2_TYPE2_NCHAR":s   =    z_n.CHECK2_TYPE2_NCHAR_S;                     bb = ay;  break;
		case "_CHECK2_TYPE2_DECIMAL":s   =    z_n.CHECK2_TYPE2_DECIMAL_S;                 bb = ay;  break;
		case "_CL":s   =    z_mt_n.db_n.cl_s;                      bb = ay;  break;
		case "_CODE":s   =    code_s;            bb = ay;  break;
		case "_CODE39":s   =    code39_s;            bb = ay;  break;
		case "_COMPUTER": s   =    z_n.replace_s(z_n.to_upper_s(z_n.machine_name_s()),'-','_');            bb = ay;  break;
		case "_COMPUTER_NAME":s   =    z_n.to_upper_s(z_n.machine_name_s());                 bb = ay;  break;
		// _COUNTER reads element 0 of z_n.common_a and takes its type from the first character of
		// that element's type1_s.
		case "_COUNTER"     :s    =    ( ( ii_data_l )z_n.get_n( z_n.common_a , 0 ) ).data_s; type_c_ni.c = z_n.get_c( ( ( ii_data_l )z_n.get_n( z_n.common_a , 0 ) ).type1_s , 0 ); bb = ay; break;
		case "_CR":s   =    z_mt_n.db_n.cr_s;                       bb = ay;  break;
		case "_CURSOR_BEGIN":s   =    z_mt_n.db_n.cursor_begin9_s;   bb = ay;  break;
		case "_CURSOR_CURSOR":s   =    z_mt_n.db_n.cursor_cursor_s;  bb = ay;  break;
		case "_CURSOR_END":s   =    z_mt_n.db_n.cursor_end0_s;        bb = ay;  break;
		case "_CURSOR_FETCH":s   =    z_mt_n.db_n.cursor_fetch_s;     bb = ay;  break;
		case "_CURSOR_LOOP":s   =    z_mt_n.db_n.cursor_loop_s;       bb = ay;  break;
		case "_CURSOR_START":s   =    z_mt_n.db_n.cursor_start_s;     bb = ay;  break;
		case "_CURSOR_STOP":s   =    z_mt_n.db_n.cursor_stop_s;       bb = ay;  break;
		case "_D":s   =    z_mt_n.db_n.d_s;                       bb = ay;  break;
		// _DATA hands over the current item and its own type. When now_kind_b() is false, it is an
		// error rather than an empty value.
		case "_DATA":if ( now_kind_b() ) { a = now_n; bb = aw;  break; } return set_data_err_b(s_si); // _START
		case "_GROUP_COUNT":                                      // データ数 注意***データ数はDATA_NAME無い為_LEFTと同じ
		case "_LEFT_COUNT":                                       // データ数
		case "_SELECT_COUNT":                                     // データ数
		// These counts subtract 1 because element 0 of data_a is not a column; _START reads that
		// element on its own. _GROUP_COUNT and _LEFT_COUNT share the same number.
		case "_DATA_COUNT":                  s   =    ""+( z_n.count(data_a) - 1 ); bb = ax;  break;
		case "_DATA_ALL":            s   =    data_name_all_s;        bb = ay;  break;
		case "_DATE":                s   =    date_s;                 bb = ay;  break;
		case "_DATE_GOOD":           s   =    date_good_s;            bb = ay;  break;
		case "_DATETIME":            s   =    date_time_s;            bb = ay;  break;
		case "_DATETIME_GOOD":       s   =    date_time_good_s;       bb = ay;  break;
		case "_DIGIT11":             s   =    digit11_s;              bb = ay;  break;
		case "_DB":                  s   =    ""+z_n.db_c;                     bb = ay;  break;
		case "_DB_ERROR":            s   =    z_n.db_error_s;                  bb = ay;  break;
		// Database kind 'D' gets no "I<sep>system<sep>" prefix, and kind 'P' forces the whole
		// header to lower case. The first character of real_test_s always ends the header.
		case "_DB_HEADER":           s   =    (( 'D' == z_n.db_c ) ? "" : "I"+z_mt_n.db_n.user_sep_s+z_n.system_s+z_mt_n.db_n.user_sep_s) + z_n.substring_s( z_n.real_test_s , 0 , 1 ); if ( 'P' == z_n.db_c ) s = z_n.to_lower_s( s ); bb = ay;  break;
		case "_DB_I_ERROR":          s   =    z_n.db_i_error_s;                bb = ay;  break;
		case "_DB_SOFT":             s   =    z_n.db_soft_s;                   bb = ay;  break;
		case "_DRIVES"     :         s    =    z_n.drives_s(); bb = ay;  break;
		case "_E":                   s   =    z_mt_n.db_n.e_s;                 bb = ay;  break;
		case "_EC":                  s   =    z_mt_n.db_n.ec_s;                bb = ay;  break;
		case "_EDIT":                s   =    edit_s;                          bb = ay;  break;
		case "_EDIT_ERROR":          s   =    edit_error_s;                       bb = ay;  break;
		case "_ENVIRONMENT":         s   =    environment_s;                   bb = ay;  break;
		case "_ERROR":               s   =    z_n.err_s;                       bb = ay;  break;
		case "_EXE_NAME":            s   =    z_n.exe_name_s;                  bb = ay;  break;
		case "_EXE_OPTION":          s   =    z_n.exe_option_s;                bb = ay;  break;
		case "_EXE_PARAM":           s   =    z_n.exe_param_s;                 bb = ay;  break;
		case "_EXE_PATH":            s   =    z_n.exe_path_s;                  bb = ay;  break;
		case "_FIND_CHAR":           s   =    find_char_s;                     bb = ax;  break;
		case "_FIND_CHAR_NOT":       s   =    find_char_not_s;                 bb = ax;  break;
		case "_FIND_CHAR_LAST":      s   =    find_char_last_s;                bb = ax;  break;
		case "_FIND_CHAR_LAST_NOT":  s   =    find_char_last_not_s;            bb = ax;  break;
		case "_FIND_STRING":         s   =    find_string_s;                   bb = ax;  break;
		case "_FIND_STRING_NOT":     s   =    find_string_not_s;               bb = ax;  break;
		case "_FIND_STRING_LAST":    s   =    find_string_last_s;              bb = ax;  break;
		case "_FIND_STRING_LAST_NOT":s   =    find_string_last_not_s;          bb = ax;  break;
		case "_FOR":                 s   =    z_mt_n.db_n.for_s;               bb = ax;  break;
		case "_FROM":                s   =    z_mt_n.db_n.from_s;              bb = ax;  break;
		case "_PART":                s   =    z_n.part_s;                      bb = ay;  break;
		case "_SETUP":               s   =    z_n.setup_s;                     bb = ay;  break;
		case "_SPACE":               s   =    space_s;                         bb = ay;  break;
		case "_SQL":                 s   =    z_n.sql_s;                       bb = ay;  break;
		case "_SQL_FILE":            s   =    z_n.job_s + z_n.hh_s + z_n.mm_s; bb = ay;  break;
		case "_SQL_FILE_COUNT":      s   =    ""+file_record_cnt;              bb = ax;  break;
		case "_SQL_FILE_COLUMN":     s   =    ""+file_column_cnt;              bb = ax;  break;
		case "_SQL_OLD":             s   =    z_n.sql_old_s;                   bb = ay;  break;
		case "_FONT":                s   =    ""+z_n.font_org_s;               bb = ay;  break;
		case "_FONT_SIZE":           s   =    ""+z_mt_n.font_org_i;            bb = ax;  break;
		case "_FRAMEWORK":           s   =    ""+z_n.FRAMEWORK_C;              bb = ay;  break;
		// _FROM_WORK and _FROM_COUNT are exact matches here, so they never reach the _FROM<n>
		// prefix branch further down.
		case "_FROM_WORK":           s   =    ""                      ;        bb = ax;  break; // 入力レコード数 _FROM
		case "_FROM_COUNT":          s   =    ""+z_n.count(join_a)    ;        bb = ax;  break; // データ数
		case "_FROM_DUAL":           s   =    z_n.replace_s(z_mt_n.db_n.from_dual_s,"*",(z_n.system_s + z_n.substring_s(z_n.real_test_s,0,1))); bb = ay;  break;
		case "_FULL_SIZE":           s   =    full_size_s;            bb = ay;  break;
		case "_FUNC_BEGIN":          s   =    z_mt_n.db_n.func_begin_s; bb = ay;  break;
		case "_FUNC_END":            s   =    z_mt_n.db_n.func_end_s;   bb = ay;  break;
		case "_FUNC_RETURNS":        s   =    z_mt_n.db_n.func_returns_s;   bb = ay;  break;                     
		case "_HAVING":              s   =    having_s;               bb = ay;  break;
		case "_HHMM":                s   =    z_n.hh_s + z_n.mm_s;             bb = ay;  break;
		case "_IPRINT":              s   =    z_n.os_drive_s + z_n.dir_s + "I" + z_n.dir_s + "BIN" + z_n.dir_s + "IPRINT" + (""+z_n.os_c) + (""+z_n.FRAMEWORK_C) + ".EXE"; bb = ay; break; 
		case "_INP_OUT":             s   =    z_n.inp_out_s;                   bb = ay;  break;
		case "_INPUT":               s   =    z_n.input_c+"";                  bb = ay;  break;
		case "_INSTANCE":            s   =    z_n.instance_s;                  bb = ay;  break;    
		case "_I":                   s   =    z_n.os_drive_s + z_n.dir_s + "I" + z_n.dir_s + "BIN" + z_n.dir_s; bb = ay;  break;
		case "_IDB_L":               s   =    z_n.to_lower_s("I_"+z_n.system_s+"_"+z_n.real_test_s); bb = ay;  break;
		case "_IV":                  s   =    z_n.iv_s;                        bb = ay;  break;
		case "_JAN":                 s   =    jan_s;                           bb = ay;  break;
		case "_JOB":                 s   =    z_n.job_s;                       bb = ay;  break;
		case "_JOB_NAME":            s   =    z_n.job_name_s;                  bb = ay;  break;
		case "_JOB_PERMISSION":      s   =    job_permission_s;                bb = ay;  break;
		case "_SQL_PERMISSION":      s   =    sql_permission_s;                bb = ay;  break;
		case "_L":                   s   =    "{";                             bb = ay;  break;
		case "_LANG":                s   =    z_n.lang_s;                      bb = ay;  break;
		case "_LANG_SYSTEM":         s   =    z_n.lang_system_s;               bb = ay;  break;
		case "_LIST_BOX_COMMENT":    s   =    z_mt_n.listbox_n.comment_s;                      bb = ay;  break;
		case "_LOCK1":               s   =    z_mt_n.db_n.lock1_s;             bb = ay;  break;
		case "_LOCK2":               s   =    z_mt_n.db_n.lock2_s;             bb = ay;  break;
		case "_LOGIN_ID":            s   =    login_id_s;                      bb = ay;  break;
		case "_LOGIN_ID_ADMIN":      s   =    z_mt_n.db_n.admin_s;             bb = ay;  break;
		case "_LOWER":               s   =    lower_s;                         bb = ay;  break;
		// _M_REAL and _M_TEST take REAL or TEST from positions 3–6 of the name. The _MM forms take
		// them from positions 4–7, because of the extra M.
		case "_M":case "_MM":case "_MX": s   =    _pmx_s(y,z_n.real_test_s,"",job_permission_s); bb = ay; break;
		case "_M_REAL":case "_M_TEST": s   =    _pmx_s(y,z_n.substring_s(y,3,4),"",job_permission_s);  bb = ay; break;
		case "_MM_REAL":case "_MM_TEST": s   =    _pmx_s(y,z_n.substring_s(y,4,4),"",job_permission_s);  bb = ay; break;
		case "_MENU_KIND":           s   =    z_n.menu_kind_s;                 bb = ay;  break;
		case "_MENU_PERMISSION":     s   =    z_n.menu_permission_s;           bb = ay;  break;
		case "_MENU_SECURITY":       s   =    z_n.menu_security_s;             bb = ay;  break;
		case "_N":                   s   =    z_mt_n.db_n.n_s;                 bb = ay;  break;
		// If now_kind_b() is false, bb stays unchanged, so _NAME falls through to the prefix and
		// number rules below instead of failing here.
		case "_NAME":                if ( now_kind_b() ) { s = now_n.name_s; bb = ay; break; } break;
		case "_NEXT":                s   =    next_s;                          bb = ay;  break;
		case "_NEW_LINE":            s   =    z_n.new_line_s();                bb = ay;  break;
		case "_NOW_DATE":            s   =    z_mt_n.db_n.now_date_s;          bb = ay;  break;
		case "_NOW0":                s   =    z_mt_n.db_n.now0_s;              bb = ay;  break;
		case "_NOW8":                s   =    z_mt_n.db_n.now8_s;              bb = ay;  break;
		case "_NOW17":               s   =    z_mt_n.db_n.now17_s;             bb = ay;  break;
		case "_O":                   s   =    o_o_s;                           bb = ay;  break;
		case "_O_DATA":              s   =    z_mt_n.db_n.o_data_s;            bb = ay;  break;
		case "_O_DATA_SQL":          s   =    z_mt_n.db_n.o_data_sql_s;        bb = ay;  break;
		case "_O_DEFAULT":           s   =    z_mt_n.db_n.o_default_s;         bb = ay;  break;
		case "_O_END":               s   =    z_mt_n.db_n.o_end_s;             bb = ay;  break;
		case "_O_END_IF":            s   =    z_mt_n.db_n.o_end_if_s;          bb = ay;  break;
		case "_O_EQUAL":             s   =    z_mt_n.db_n.o_equal_s;           bb = ay;  break;
		case "_O_IF":                s   =    z_mt_n.db_n.o_if_s;              bb = ay;  break;
		case "_O_IN1":               s   =    z_mt_n.db_n.o_in1_s;             bb = ay;  break;
		case "_O_IN2":               s   =    z_mt_n.db_n.o_in2_s;             bb = ay;  break;
		case "_O_NEW":               s   =    z_mt_n.db_n.o_new_s;             bb = ay;  break;
		case "_O_OLD":               s   =    z_mt_n.db_n.o_old_s;             bb = ay;  break;
		case "_O_DECLARE":           s   =    z_mt_n.db_n.o_declare_s;             bb = ay;  break;
		case "_O_SET":               s   =    z_mt_n.db_n.o_set_s;             bb = ay;  break;
		case "_O_THEN":              s   =    z_mt_n.db_n.o_then_s;            bb = ay;  break;
		case "_OBJECT_AS":           s   =    z_mt_n.db_n.object_as_s;         bb = ay;  break;
		case "_OBJECT_BEGIN":        s   =    z_mt_n.db_n.object_begin_s;      bb = ay;  break;
		case "_OBJECT_END":          s   =    z_mt_n.db_n.object_end_s;        bb = ay;  break;
		case "_OBJECT_MAIN":         s   =    z_mt_n.db_n.object_main_s;       bb = ay;  break;
		// An order_count of 0 means it was not set, and the data column count is used instead.
		case "_ORDER_COUNT":         s   =    ""+( 0 == order_count ? ( z_n.count(data_a) - 1 ) : order_count ); bb = ax;  break;
		case "_OS":                  s   =    ""+z_n.os_c;                     bb = ay;  break;
		case "_OS_DRIVE":            s   =    z_n.os_drive_s;                  bb = ay;  break;
		case "_OS_VERSION":          s   =    z_n.os_ver_s;                    bb = ay;  break;
		case "_P":                   s   =    z_n.dir_s;                       bb = ay;  break;
		// This takes the two characters at offset 6 of pass_date_s. An empty date gives empty text
		// instead of a substring error.
		case "_PASS_DAY":            s   =    z_n.equal_b(z_mt_n.pass_date_s,"") ? "" : z_n.substring_s( z_mt_n.pass_date_s , 6 , 2 ) ; bb = ay;  break;
		case "_PASSWORD":            s   =    z_n.password_s;                  bb = ay;  break;
		case "_PASSWORD64_CHECK":    s   =    z_n.password64_check_s;          bb = ay;  break;
		case "_PASSWORD_LINK":       s   =    z_n.password_s;                  bb = ay;  break;
		case "_PAGE_SW":             s   =    z_n.page_sw_s;                   bb = ay;  break;
		case "_PATH":                s   =    z_n.path_s;                      bb = ay;  break;
		// These person values are only available after security has been set up. Before that they
		// fail with NOT READY and the name.
		case "_PERMISSION":          if ( ! sw_security_b ) { z_n.err_s = "NOT READY(" + y + ")"; return false; } s= z_n.person_permission_s; bb = ay; break;
		case "_PERSON":              if ( ! sw_security_b ) { z_n.err_s = "NOT READY(" + y + ")"; return false; } s= z_n.person_s;            bb = ay; break;
		case "_SECURITY":            if ( ! sw_security_b ) { z_n.err_s = "NOT READY(" + y + ")"; return false; } s= z_n.person_security_s;   bb = ay; break;
		case "_PERSON_NAME":         if ( ! sw_security_b ) { z_n.err_s = "NOT READY(" + y + ")"; return false; } s= z_n.person_name_s;       bb = ay; break;
		case "_PROC":                s   =    z_mt_n.db_n.proc_s;              bb = ay;  break;
		case "_PROC_L":              s   =    z_mt_n.db_n.proc_l_s;            bb = ay;  break;
		case "_PROC_R":              s   =    z_mt_n.db_n.proc_r_s;            bb = ay;  break;
		case "_PROGRAM_COUNT":       s = "" + sql_record_cnt_ix[3]; bb = ax; break;
		case "_PROGRAM_DATA":        s   =    program_name_data_s;             bb = ay;  break;
		case "_PROGRAM_KEY":         s   =    program_name_key_s;              bb = ay;  break;
		case "_PROGRAM_NO":          s   =    ""+z_n.count(z_mt_n.program_list_n.a);     bb = ax;  break; // Program-list
		case "_Q":                   s   =    "?";             bb = ay;  break;
		case "_R":                   s   =    "}";             bb = ay;  break;
		case "_READ1_DATA":          s   =    read1_n.data_s;  bb = ay;  break;
		case "_READ2_DATA":          s   =    read2_n.data_s;  bb = ay;  break;
		case "_REAL_TEST":           s   =    z_n.real_test_s; bb = ay;  break;
		case "_REAL_TEST_L":         s   =    z_n.to_lower_s(z_n.real_test_s); bb = ay;  break;
		case "_RECEIVE_LANG":        s   =    z_n.receive_lang_s; bb = ay;  break;
		case "_RECEIVE_SYSTEM":      s   =    z_n.receive_system_s; bb = ay;  break;
		case "_RECEIVE_JOB":         s   =    z_n.receive_job_s; bb = ay;  break;
		case "_RECEIVE_PERSON":      s   =    z_n.receive_person_s; bb = ay;  break;
		case "_RECEIVE_COMPUTER_NAME":   s   =    z_n.receive_computer_name_s; bb = ay;  break;
		case "_RECEIVE":             s   =    z_n.receive_s; bb = ay;  break;
		case "_RECEIVE_SW":          s   =    z_n.receive_sw_s; bb = ay;  break;
		case "_REGISTRY":            s   =    z_n.registry_s; bb = ay;  break;
		case "_REPEAT":              s   =    z_mt_n.db_n.repeat_s; bb = ay;  break;
		case "_S":                   s   =    "#"; bb = ay;  break;
		case "_PERSON_ADMIN":        if ( ! sw_security_b ) { z_n.err_s = "NOT READY(" + y + ")"; return false; }
                                          // The security value is returned only for PERSON or
                                          // ADMIN security whose menu permission is ZZZZ or equals
                                          // the person's own permission, or for GUEST. Everyone
                                          // else gets empty text.
                                          if ( ( z_n.equal_b(z_n.person_security_s,"PERSON","ADMIN") && z_n.equal_b(z_n.menu_permission_s,"ZZZZ",z_n.person_permission_s) ) || z_n.equal_b(z_n.person_security_s,"GUEST") )
                                              s = z_n.person_security_s; else s = ""; bb = ax;  break;
		case "_SERVER":              s   =    z_n.replace_s(z_n.server_name_s,'-','_');                     bb = ay;  break;
		case "_SERVER_NAME":         s   =    z_n.server_name_s; bb = ay;  break;
		case "_SET":                 s   =    z_n.set_s; bb = ay;  break;
		// _WHERE_COUNT shares _SET_COUNT's value, because _WHERE<n> indexes set_a from 1.
		case "_WHERE_COUNT":                                                        // ___WHERE{1} 1-{count}
		case "_SET_COUNT":           s   =    ""+( z_n.count(set_a) - 1 ); bb = ax;  break;
		case "_SET1":                s   =    ""+z_mt_n.db_n.set1_s;              bb = ay;    break;
		case "_SET2":                s   =    ""+z_mt_n.db_n.set2_s;              bb = ay;    break;
		case "_SPLIT_COUNT":         s   =    ""+z_n.split_count; bb = ax;  break;
		case "_SQL_1_UPDATE":        s   =    ""+z_n.db_record_cnt; bb = ax;  break;
		case "_SQL_CHAR_SET":        s   =    z_mt_n.db_n.sql_char_set_s;     bb = ay;  break;
		case "_SQL_COUNT":           s   =    ""+sql_record_cnt_ix[ 0 ]; bb = ax; break; // Include header sql record
		case "_SQL_COUNT_123":       s   =    ""+z_n.sql_count_123;      bb = ax; break;
		case "_SQL_COLUMN":          s   =    ""+sql_column_cnt_ix[ 0 ]; bb = ax; break; // Include header sql-column
		case "_SQL_DATETIME":        s   =    z_mt_n.db_n.sql_date_time_s;    bb = ay;  break;
		case "_SQL_LENGTH":          s   =    z_mt_n.db_n.sql_length_s;       bb = ax;  break;
		case "_SQL_NCHAR":           s   =    z_mt_n.db_n.sql_nchar_s;        bb = ay;  break;
		case "_SQL_NULL":            s   =    z_mt_n.db_n.sql_null_s;         bb = ay;  break;
		case "_SQL_NVARCHAR":        s   =    z_mt_n.db_n.sql_nvarchar_s;     bb = ay;  break;
		case "_SQL_REPEAT_COUNT":    s   =    ""+sql_record_cnt_ix[ 5 ]; bb = ax; break;
		case "_SQL_REPEAT_COLUMN":   s   =    ""+sql_column_cnt_ix[ 5 ]; bb = ax; break;
		case "_SQL_SET_COUNT":       s   =    ""+sql_record_cnt_ix[ 4 ]; bb = ax; break; // SET-DATA
		case "_SQL_SET_COLUMN":      s   =    ""+sql_column_cnt_ix[ 4 ]; bb = ax; break; // SET-DATA
		case "_SQL_VARCHAR":         s   =    z_mt_n.db_n.sql_varchar_s;      bb = ay;  break;
		case "_SQL1_COUNT":          s   =    ""+sql_record_cnt_ix[ 1 ]; bb = ax; break;
		case "_SQL1_COLUMN":         s   =    ""+sql_column_cnt_ix[ 1 ]; bb = ax; break;
		case "_SQL2_COUNT":          s   =    ""+sql_record_cnt_ix[ 2 ]; bb = ax; break;
		case "_SQL2_COLUMN":         s   =    ""+sql_column_cnt_ix[ 2 ]; bb = ax; break;
		case "_START":               s   =    ( ( ii_data_l )z_n.get_n( data_a , 0 ) ).data_s; bb = ay;break; // _START
		case "_STRING_0_9":          s   =    "0123456789";         bb = ay;break;
		case "_STRING_A_Z":          s   =    "ABCDEFGHIJKLMNOPQRSTUVWXYZ"; bb = ay;break;
		case "_SUBSTR":              s   =    z_mt_n.db_n.substr_s; bb = ay;  break;
		case "_SYSTEM":              s   =    z_n.system_s; bb = ay;  break;
		case "_SYSTEM_L":            s   =    z_n.to_lower_s(z_n.system_s); bb = ay;  break;
		case "_SYSTEM_NAME":         s   =    z_n.system_name_s; bb = ay;  break;
		// _T and _TABLE fail when no table or alias has been set, rather than emitting empty text
		// into SQL.
		case "_T":                   if ( z_n.equal_b(table_alias_s,"") ) return set_data_err_b(s_si); z_mt_n.edit_b( ai , table_alias_s ); s = ai.s; bb = ay;break;
		case "_TT":                  s   =    "~~"; bb = ay;break;
		case "_TABLE":               if ( z_n.equal_b(table_s,"") ) return set_data_err_b(s_si); z_mt_n.edit_b( ai , table_s ); s = ai.s; bb = ay;break;
		case "_TIMEOUT_CONNECT":     s   =    ""+z_n.timeout_connect; bb = ax; break; // DB接続のタイムアウト時間
		case "_TIMEOUT_SQL":         s   =    ""+z_n.timeout_sql;     bb = ax; break; // SQLのタイムアウト時間
		case "_TMP":                 s   =    ""+z_n.get_tmp_path_s(); bb = ay;  break;
		case "_TODAY":               s   =    z_mt_n.sql_n.sql_date_s(); bb = ay;  break;
		case "_TODAY_CLIENT":        s   =    z_n.substring_s( z_n.date_time_s(z_n.date_time_now_s(),0) , 0 , 8 ); bb = ay;  break;
		case "_TODAY_TIME":          s   =    z_mt_n.sql_n.sql_time_s(); bb = ay;  break;
		case "_TODAY_TIME_CLIENT":   s   =    z_n.substring_s( z_n.date_time_s(z_n.date_time_now_s(),0) , 0 , 17 ); bb = ay;  break;
		case "_TRIM":                s   =    z_n.trim_trim_s;                       bb = ay;  break;
		case "_UPPER":               s   =    upper_s;                         bb = ay;  break;
		case "_USER":                s   =    z_n.user_name_s(); bb = ay;  break;
		case "_USER_DOMAIN":         s   =    System.Environment.UserDomainName; bb = ay;  break;
		case "_UTF8_GET":            s   =    ""+z_n.to_string_s(z_mt_n.db_n.utf8_get); bb = ax;  break;
		case "_UTF8_SET":            s   =    ""+z_n.to_string_s(z_mt_n.db_n.utf8_set); bb = ax;  break;
		case "_VERSION1":            s   =    ""+ii_version_l.VERSION1; bb = ax;  break;
		case "_VERSION2":            s   =    ""+ii_version_l.VERSION2; bb = ax;  break;
		case "_W":case "_WW":case "_WX":  s   =    _pmx_s(y,z_n.real_test_s,z_n.inp_out_s,job_permission_s); bb = ay;  break;
		case "_W_I":case "_W_INP":case "_W_O":case "_W_OUT":  s   =    _pmx_s(y,z_n.real_test_s,z_n.substring_s(y,3,1),job_permission_s); bb = ay;  break;
		case "_W_REAL":case "_W_TEST":    s   =    _pmx_s(y,z_n.substring_s(y,3,4),z_n.inp_out_s,job_permission_s);  bb = ay;  break;
		case "_W_REAL_I":case "_W_REAL_INP":case "_W_REAL_O":case "_W_REAL_OUT":case "_W_TEST_I":case "_W_TEST_INP":case "_W_TEST_O":case "_W_TEST_OUT":
                s   =    _pmx_s(y,z_n.substring_s(y,3,4),z_n.substring_s(y,8,1),job_permission_s);  bb = ay;  break;
		case "_WW_I":case "_WW_INP":case "_WW_O":case "_WW_OUT": s   =    _pmx_s(y,z_n.real_test_s,z_n.substring_s(y,4,1),job_permission_s);  bb = ay;  break;
		case "_WW_REAL":case "_WW_TEST":  s   =    _pmx_s(y,z_n.substring_s(y,4,4),z_n.inp_out_s,job_permission_s);  bb = ay;  break;
       	case "_WW_REAL_I":case "_WW_REAL_INP":case "_WW_REAL_O":case "_WW_REAL_OUT":case "_WW_TEST_I":case "_WW_TEST_INP":case "_WW_TEST_O":case "_WW_TEST_OUT":
                s   =    _pmx_s(y,z_n.substring_s(y,4,4),z_n.substring_s(y,9,1),job_permission_s);  bb = ay;  break;
		// This returns the current connector and then sets it to AND. After _WHERE## or _WHERE1
		// sets WHERE, the first use yields WHERE and later uses yield AND.
		case "_WHERE_AND":           s   =    where_and_s;                     where_and_s = "AND"; bb = ay;  break;
		case "_WINDOW":              s   =    z_mt_n.window_s; bb = ay;  break;
		case "_WMI":                 s   =    wmi_s;           bb = ay;  break;
		case "_WORK":                s   =    ""+job_permission_s+"__"+z_n.substring_s(z_n.inp_out_s,0,1)+"M"+z_n.computer_s+z_mt_n.window_s; bb = ay;  break;
		case "_WORK_TABLE":          s   =    _pmx_s("_WP",z_n.real_test_s,z_n.inp_out_s,job_permission_s)+"M"+z_n.computer_s+z_mt_n.window_s; bb = ay;  break;
		case "_X":                   s   =    z_n.x_s;                bb = ay;  break;
		case "_YEN":                 s   =    "\\";                        bb = ay;  break;
		case "_Z_ALL_NAME":          s   =    z_mt_n.z_all_name_s("");                       bb = ay;  break; // _ZZZZZZ_TABLE_UPDATE_PERSON_B用
		case "_Z_ALL_NAME_VALUE":    s   =    z_mt_n.z_all_name_s("'");                      bb = ay;  break; // _ZZZZZZ_TABLE_UPDATE_PERSON_B用
		case "_Z_CREATE":            s   =    z_mt_n.z_create_s();                           bb = ay;  break;
		case "_Z_INSERT_NAME":       s   =    z_mt_n.z_insert_name_s();                      bb = ay;  break;
		case "_Z_INSERT_VALUE":      s   =    z_mt_n.z_insert_value_s();                     bb = ay;  break;
		case "_Z_UPDATE_ADD":        s   =    z_mt_n.z_update_s("ADD"   ,"","");  bb = ay;  break;
		case "_Z_UPDATE_CANCEL":     s   =    z_mt_n.z_update_s("CANCEL","","");  bb = ay;  break;
		case "_Z_UPDATE_CHANGE":     s   =    z_mt_n.z_update_s("CHANGE","","");  bb = ay;  break;
		}                                                  // end    switch       ( br )
		// Any switch case that matched has set bb above at, which ends the block. Otherwise bb is
		// still at or below at and the prefix rules below are tried.
		if ( at < bb )                                                           // Data-End
		{ break; } // SET-DATA
		i = 1;                                                                 // Start 2
		if ( 0 < z_n.index(y,'&') )                                                 // &[L|I]NV[R]C=
		{ if ( ! ( i < z_n.length(y) ) ) return set_data_err_b(s_si);               // 桁処理 文字数
		  if ( z_n.equal_b( z_n.get_c(y,i) ,  'L','I','E' ) )    // &LNVRC=
		  { ap = "?"; ar = " LIKE "; aq = "" + z_n.get_c(y,i); }  // ?L,?I,?E
		  else if ( 'N' == z_n.get_c(y,i) ) { ao = 1; } // ?N
		  else if ( 'V' == z_n.get_c(y,i) ) { ap = "?"; } // ?V
		  else return set_data_err_b(s_si); // 桁処理
		  i++;
		  if ( ! ( i < z_n.length(y) ) ) return set_data_err_b(s_si);               // 桁処理 文字数
		  // R cannot be combined with N, because both set ao to 1. The combination is rejected
		  // instead of being ignored.
		  if ( 'R' == z_n.get_c(y,i) ) { if ( 0 == ao ) { ao = 1; i++; } else return set_data_err_b(s_si); } // 桁処理 ?R
		  if ( 'C' == z_n.get_c(y,i) ) { ao = -9;    i++; } // Corr,Ignore
		  // Here i may equal the length; the check further down rejects that case once no operator
		  // letters follow.
		  if ( i > z_n.length(y) ) return set_data_err_b(s_si);               // 桁処理 文字数
		  if ( z_n.equal_b(ar,"") ) {                                                     // ""&!xxx=xxx
		       if ( 'E' == z_n.get_c(y,i) ) { ar = "="; i++; }
		  else if ( 'G' == z_n.get_c(y,i) ) { ar = ">"; i++; if ( i < z_n.length(y) ) if ( 'E' == z_n.get_c(y,i) ) { @as = "="; i++; } }
		  else if ( 'L' == z_n.get_c(y,i) ) { ar = "<"; i++; if ( i < z_n.length(y) ) if ( 'E' == z_n.get_c(y,i) ) { @as = "="; i++; }
		                                      else if ( 'G' == z_n.get_c(y,i) ) { @as = ">"; i++; } }
		  } // end_if   ( "" == ar )
                  if ( ! ( i < z_n.length(y) ) ) return set_data_err_b(s_si);               // 桁処理 文字数
		  if ( ! ( '&' == z_n.get_c(y,i) ) ) return set_data_err_b(s_si);               // 終了 &xxx
		  i++;
		  string bd  = z_n.substring_s( y , i  );
		  string be  = z_n.substring_s( y , i  );
		  // With R or N, ao becomes the index of the last '.'. For example T.COL gives 1, and the
		  // substring from ++ao (2) is "COL". Without a dot last_index gives -1, so the whole name
		  // is kept.
		  if (1 == ao ) ao = z_n.last_index(bd,'.'); // &RX=.Y
          int    bf   = 0;
          // For L, I, E and V kinds the right side must be a known data name. The order of search
          // is $-prefixed old data, then data_a, set_a and work_a, and the first match wins.
          if ( z_n.equal_b(ap,"?") ) { // &Lxx=???
              // left  data  &LABC=DEF
              if ( z_n.starts_with_b(bd,"$") ) if ( set_old_data_data_b( z_n.substring_s(bd,1) ) ) { bf = 1; }
              if ( 0 == bf) if ( set_data_data_b(bd,data_a) ) { bf = 1; }
              if ( 0 == bf) if ( set_data_data_b(bd,set_a ) ) { bf = 1; }
              if ( 0 == bf) if ( set_data_data_b(bd,work_a) ) { bf = 1; }
              if ( 0 == bf) { return set_data_err_b(s_si); }
          } else {
              // special middle
              be = z_mt_n.set_alias_column_name_s( be );
          }
          // The right side becomes the found item's value, formatted by sql_data_s with the LIKE
          // kind letter in aq. The type comes from that item.
          if ( 1 == bf ) { // Source-Data
                a   =    set_data_data_n;
                be    =    set_data_data_s;
                type_c_ni.c  =    set_data_type_c; // left  name
                be = z_mt_n.sql_data_s(a,aq); // &LABC=DEF data
          }
          // Destination
          if ( 0 == ao ) bd = z_mt_n.set_alias_column_name_s( bd );
          // An ao of -9 (C) drops the left column entirely and leaves only the operator and value.
          // For example _VGE&PRICE gives PRICE>=<value>.
          s   =    ( -9 != ao ? z_n.substring_s( bd , 1 <= ao ? ++ao : 0 ) : "" ) + ar + @as + be;
		  bb = az;    break;
		} // end-if-Equal-2
		if ( z_n.starts_with_b(y,"_A_") )                                              // A-Z
		{ s = ""; if ( 4 == z_n.length(y) ) if ( 'A' <= z_n.get_c(y,3) && 'Z' >= z_n.get_c(y,3) ) { s = ""+( z_n.get_c(y,3) - 65 + 1 ); bb = ax; break; }
		  return set_data_err_b(s_si); } // end_if   ( A_X )
		if ( z_n.starts_with_b(y,"_A")   && 2 <  z_n.length(y) ) // COLUMN "A-Z"
		{ s = ""; i =    z_n.to_int( z_n.substring_s(y,2) ,'-',0,1); if ( z_n.length(y) > 2 && z_n.return_b ) if ( 0 < i && 27 > i ) { s = ""+( ( char )( 65 + i - 1 ) ); bb = ay; break; } return set_data_err_b(s_si); }
		if ( z_n.starts_with_b(y,"_SELECT") )                                                    // _SELECT2=SET-DATA
		{ if ( z_n.equal_b(y,"_SELECT##","_SELECT$$")  ) { s = "SELECT ' '"; bb = ay; break; }    // _SELECT##
		  // The n in _SELECT<n> must be from 1 to count(data_a) - 1, because element 0 is not a
		  // column.
		  i =    z_n.to_int( z_n.substring_s(y,7) ,'-',0,1); if ( z_n.length(y) > 7 && z_n.return_b ) { if ( 1 > i || z_n.count(data_a) <= i ) { z_n.err_s= "data count[" + i + "]"; return false; } } else return set_data_err_b(s_si);
		  // An item's select_s expression is used when it is not blank. Otherwise the aliased
		  // column name is used.
		  if ( z_n.equal_b(z_n.trim_s( ( ( ii_data_l )z_n.get_n( data_a , i ) ).select_s ),"") ) s = z_mt_n.set_alias_column_name_s( ( ( ii_data_l )z_n.get_n( data_a , i ) ).name_s );
		  else s = z_mt_n.edit_s( z_n.trim_s( ( ( ii_data_l )z_n.get_n( data_a , i ) ).select_s ) );
		  // Only _SELECT1 opens with "SELECT " and the optional sql_select_s prefix. Every later
		  // column is joined with a comma, so _SELECT1 must come first.
		  s = ( z_n.equal_b(y,"_SELECT1")
            ? "SELECT " + ( z_n.equal_b(sql_select_s,"") ? "" : z_mt_n.edit_s(sql_select_s) + " " )
            : "," ) + s;
          bb = ay;
                    break;
                } // _SELECT1-data.select
                ii_zz_l bg = new ii_zz_l();
		if ( z_n.starts_with_b(y,"_TEXT") )             // IM-AP定義 接頭語+1文字 S
		{ s = ""; i = z_n.to_int(z_n.substring_s(y,5),'-',0,1); if ( z_n.length(y) > 5 && z_n.return_b ) if ( 0 < i && 7 > i ) { z_mt_n.edit_b( bg , text_sx[i] ); s = bg.s; bb = ay; break; } return set_data_err_b(s_si); }
		if ( z_n.starts_with_b(y,"_EXE_PARAMETER") )   // IM-AP定義 接頭語+1文字 S
		{ s = ""; i = z_n.to_int(z_n.substring_s(y,14),'-',0,1);if ( z_n.return_b ) if ( 0 < i && null != z_n.parameter_sx && ( i - 1 ) < z_n.count(z_n.parameter_sx) ) s = z_n.parameter_sx[i - 1];                           bb = ay;  break; }
		if ( z_n.starts_with_b(y,"_ORDER_BY") )                                                // _ORDER_BY1=_ORDER_BY,_ORDER_BYXX
		{ s   =   z_n.equal_b(y,"_ORDER_BY1") ? "ORDER BY 1" : z_n.equal_b(y,"_ORDER_BY##","_ORDER_BY$$") ? " " : ","+z_n.substring_s( y , 9 ); bb = ay;  break; }
		if ( z_n.starts_with_b(y,"_ORDER") )                                                    // _ORDER1-data.result
		{ if ( z_n.equal_b(y,"_ORDER##","_ORDER$$") ) { s = " "; order_by_s = "ORDER BY "; bb = ay; break; } // _ORDER##
		  // _ORDER<n> uses order_by_s as a running prefix. _ORDER1 or _ORDER## resets it to "ORDER
		  // BY ", and each emitted item sets it to ",". A mark3_s of C skips the column, and D
		  // adds DESC.
		  i =    z_n.to_int( z_n.substring_s(y,6) ,'-',0,1); if ( z_n.length(y) > 6 && z_n.return_b )
		  { if ( 1 == i ) order_by_s = "ORDER BY ";
			 string bh = "";
		    if ( z_n.count(data_a) > i ) { if ( z_n.equal_b(( ( ii_data_l )z_n.get_n( data_a , i ) ).mark3_s,"C") ) { s = ""; bb = ay; break; } if ( z_n.equal_b(( ( ii_data_l )z_n.get_n( data_a , i ) ).mark3_s,"D") ) bh = " DESC"; }
		    s = order_by_s + z_n.substring_s( y , 6 ) + bh; order_by_s = ",";
		    bb = ay;
		    break; }
		} // end_if   ( _ORDER1 )
		if ( z_n.starts_with_b(y,"_GROUP") )                                                // _GROUP1-data.mark4
		{ if ( z_n.equal_b(y,"_GROUP##","_GROUP$$") ) { s = " "; group_by_s = "GROUP BY "; bb = ay; break; } // _GROUP##
		  i =    z_n.to_int( z_n.substring_s(y,6) ,'-',0,1); if ( z_n.length(y) > 6 && z_n.return_b )
		  { if ( 1 == i ) group_by_s = "GROUP BY ";
		    // Only columns whose mark4_s is "G" take part in GROUP BY. The others, and a number past
		    // the columns, give empty text and leave the prefix unchanged. An expression is wrapped
		    // in parentheses.
		    if ( z_n.count(data_a) <= i || ! z_n.equal_b(( ( ii_data_l )z_n.get_n( data_a , i ) ).mark4_s,"G")  ) { s = ""; bb = ay; break; }
		    if ( z_n.equal_b(z_n.trim_s(( ( ii_data_l )z_n.get_n( data_a , i ) ).select_s),"") ) s = ( ( ii_data_l )z_n.get_n( data_a , i ) ).name_s;
		    else s = "(" + z_mt_n.edit_s( z_n.trim_s(( ( ii_data_l )z_n.get_n( data_a , i ) ).select_s) ) + ")";
		    s = group_by_s + s; group_by_s = ",";
		    bb = ay;
		    break; }
		} // end_if   ( _GROUP1 )
		if ( z_n.starts_with_b(y,"_SQL_VALUE_") )    // IM-AP定義 接頭語+数値 SQLのRetrive及びSet-Data TYP1あり
		{ i = z_n.to_int( z_n.substring_s(y,11) ,'-',0,1); if ( z_n.length(y) > 11 && z_n.return_b ) { if ( 1 > i ) { z_n.err_s= "_SQL_VALUE_[" + i + "]"; return false; } } else return set_data_err_b(s_si);
		  // _SQL_VALUE_<n> starts at 1 over sql0_a, which is the flattened result. Positions past
		  // the end give empty text.
		  if ( z_n.count(sql0_a) < i ) s = ""; else s = ( string )z_n.get_n( sql0_a , --i );
		  // The type is taken from the column that the value falls in: 1 + (n - 1) mod the column
		  // count. For example, with 3 columns, value 5 gives column 2.
		  if ( z_n.count(data_a) > ( i = 1 + ( i % sql_column_cnt_ix[0] ) ) ) type_c_ni.c = z_n.get_c( ( ( ii_data_l )z_n.get_n( data_a , i ) ).type1_s , 0 );
		  bb = ay;    break; }
		// These ownership names are told apart by length and by where the '_' separators fall.
		// Examples: _MP_ABCD (8), _MP_REAL_ABCD (13), _WP_I_ABCD (10), _WP_INP_ABCD (12),
		// _WP_REAL_I_ABCD (15), _WP_REAL_INP_ABCD (17). The last four characters are always the
		// permission.
		if ( z_n.starts_with_b(y,"_MP_") || // ownership   keyword[PID][+_YYYYMMDD]
		     z_n.starts_with_b(y,"_MX_") ||
		     z_n.starts_with_b(y,"_WP_") ||
		     z_n.starts_with_b(y,"_WX_") )
		{ if ( 8 == z_n.length(y) )
		  { s = _pmx_s(y,z_n.real_test_s,z_n.inp_out_s,z_n.substring_s(y,4,4));  bb = ay; break; }
		  if ( 13 == z_n.length(y) && '_' == z_n.get_c(y,8) )
		  { s = _pmx_s(y,z_n.substring_s(y,4,4),z_n.inp_out_s,z_n.substring_s(y,9,4));  bb = ay; break; }
		  // The M forms have no input or output part, so only the 8- and 13-character shapes are
		  // valid for them.
		  if ( 'M' == z_n.get_c(y,1) ) return set_data_err_b(s_si);
		  if ( 10 == z_n.length(y) && '_' == z_n.get_c(y,5) )
		  { s = _pmx_s(y,z_n.real_test_s,z_n.substring_s(y,4,1),z_n.substring_s(y,6,4));  bb = ay; break; }
		  if ( 12 == z_n.length(y) && '_' == z_n.get_c(y,7) )
		  { s = _pmx_s(y,z_n.real_test_s,z_n.substring_s(y,4,3),z_n.substring_s(y,8,4));  bb = ay; break; }
		  if ( 15 == z_n.length(y) && '_' == z_n.get_c(y,8) && '_' == z_n.get_c(y,10) )
		  { s = _pmx_s(y,z_n.substring_s(y,4,4),z_n.substring_s(y,9,1),z_n.substring_s(y,11,4));  bb = ay; break; }
		  if ( 17 == z_n.length(y) && '_' == z_n.get_c(y,8) && '_' == z_n.get_c(y,12) )
		  { s = _pmx_s(y,z_n.substring_s(y,4,4),z_n.substring_s(y,9,3),z_n.substring_s(y,13,4));  bb = ay; break; }
		  return set_data_err_b(s_si); }
		// _UNION_ALL has to be tested before _UNION, because it also starts with "_UNION". The
		// first entry (1, ## or $$) gives empty text, and the others give the keyword.
		if ( z_n.starts_with_b(y,"_UNION_ALL") )                               // _UNION_ALL
		{ if ( z_n.equal_b(y,"_UNION_ALL1","_UNION_ALL##","_UNION_ALL$$") ) s = ""; else s = "UNION ALL";                     bb = ay; break; } // _UNION_ALL
		if ( z_n.starts_with_b(y,"_UNION") )                                   // _UNION
		{ if ( z_n.equal_b(y,"_UNION1","_UNION##","_UNION$$") ) s = "";  else s = "UNION";                                    bb = ay; break; } // _UNION
		if ( z_n.starts_with_b(y,"_FROM") )                                    // _FROM
		{ if ( z_n.equal_b(y,"_FROM##","_FROM$$") ) { s = " ";                          bb = ay; break; } // _FROM##
		  i =    z_n.to_int( z_n.substring_s(y,5) ,'-',0,1);
		  // _FROM<n> runs from 1 to count(join_a). As a side effect it sets z_n.x_s to that join's
		  // alias, which later ?_X? text relies on.
		  if ( z_n.length(y) > 5 && z_n.return_b ) { if ( 1 > i || z_n.count(join_a) < i ) { z_n.err_s= "_FROM" + i + " _FROM_COUNT(" + z_n.count(join_a) + ") OVER"; return false; }
		   z_n.x_s = z_mt_n.alias_s(( string )z_n.get_n( join_alias_my_a , i - 1 )); s=( string )z_n.get_n( join_a , i - 1 );  z_mt_n.edit_b( bg , s ); s=bg.s;      bb = ay; break; }
		} // end_if   ( _FROM1 )
		if ( z_n.starts_with_b(y,"_WHERE") )                                   // _WHERE[1-set_count id=1 _WHERE##]
		{ if ( z_n.equal_b(y,"_WHERE##","_WHERE$$") ) { s = " ";  where_and_s = "WHERE"; bb = ay; break; } // __WHERE##
		  i =    z_n.to_int( z_n.substring_s(y,6) ,'-',0,1);
		  // _WHERE<n> runs from 1 to count(set_a) - 1. A blank where_s gives empty text and leaves
		  // the WHERE or AND connector unchanged, so the next non-blank part still opens with
		  // WHERE.
		  if ( z_n.length(y) > 6 && z_n.return_b ) { if ( 1 > i || z_n.count(set_a) <= i ) { z_n.err_s= "_WHERE" + i + " _SET_COUNT(" + (z_n.count(set_a) - 1) + ") OVER"; return false; }
		   if ( 1 == i ) where_and_s = "WHERE";
		   if ( z_n.equal_b(z_n.trim_s(( ( ii_data_l )z_n.get_n( set_a , i ) ).where_s),"") ) s = "";   // Data_NAME
		   else { s = " " + where_and_s + ( z_n.equal_b(where_and_s,"AND") ? "  " : "" ) + "(" + z_n.trim_s(( ( ii_data_l )z_n.get_n( set_a , i ) ).where_s) + ")"; where_and_s = "AND"; }
		   bb = ay; break; }
		} // end_if   ( _WHERE1 )
		if ( z_n.starts_with_b(y,"_LEFT") )                                    // _LEFT
		{ if ( z_n.equal_b(y,"_LEFT##","_LEFT$$") ) { s = " "; bb = ay; break; } // __LEFT##
		  i =    z_n.to_int( z_n.substring_s(y,5) ,'-',0,1);
		  if ( z_n.length(y) > 5 && z_n.return_b ) { if ( 1 > i || z_n.count(data_a) <= i ) { z_n.err_s= "_LEFT" + i + " _DATA_COUNT(" + (z_n.count(data_a) - 1) + ") OVER"; return false; }
		   ii_zz_l bi = new ii_zz_l(); ii_zz_l bj = new ii_zz_l(); ii_zz_l bk = new ii_zz_l(); ii_zz_l bl = new ii_zz_l();
		   z_n.x_s   = z_mt_n.alias_s(bi,bj,bk,bl,( ii_data_l )z_n.get_n( data_a , i ));
                   // A join is emitted only when alias_s reports bl nonzero and bi, bj and bk
                   // zero. It also needs a SECTION2 or LISTBOX2 dictionary check. Otherwise the
                   // text is empty, though z_n.x_s has already been updated.
                   if ( 0 != bk.i || 0 == bl.i || 0 != bj.i || 0 != bi.i ) {  s = ""; bb = ay;  break; }
                   if ( ! ( z_n.starts_with_b(( ( ii_data_l )z_n.get_n( data_a , i ) ).dictionary_check_s,"SECTION2") || z_n.starts_with_b(( ( ii_data_l )z_n.get_n( data_a , i ) ).dictionary_check_s,"LISTBOX2") ) )
		   { s = ""; bb = ay; break; }
		   // ?_X? is left in the text for edit_b to replace with the alias set just above.
		   s = "LEFT OUTER JOIN " + ( ( ii_data_l )z_n.get_n( data_a , i ) ).dictionary_table_s + " ?_X?"+z_n.new_line_s()+" ON  "
		      +z_mt_n.set_alias_s(z_n.trim_s(( ( ii_data_l )z_n.get_n( data_a , i ) ).name_s))+"."+z_n.dot_string_s(( ( ii_data_l )z_n.get_n( data_a , i ) ).name_s)+"=?_X?."
		      +( ( ii_data_l )z_n.get_n( data_a , i ) ).dictionary_left_s; // _LEFT1-data.dictionary_table
		   z_mt_n.edit_b( bg , s ); s=bg.s;      bb = ay; break; }
		} // end_if   ( _LEFT1 )
		// A plain _<n> gives the aliased name of data column n, which must be from 1 to
		// count(data_a) - 1.
		i = z_n.to_int( z_n.substring_s(y,1) ,'-',0,1);
		if ( z_n.length(y) > 1 && z_n.return_b ) { if ( 1 > i || z_n.count(data_a) <= i ) { z_n.err_s= "data count[" + i + "]"; return false; }
		s = z_mt_n.set_alias_column_name_s(( ( ii_data_l )z_n.get_n( data_a , i ) ).name_s); bb = ay; break; } // _1-data.member
		} // end_if   ( _ )
		i = 0;
		// Names shorter than two characters skip all prefix rules and are only looked up as
		// set-data.
		if ( z_n.length(y) < 2 ) { bb = au; break; } // Set-Equal.
		int     bm =    0;                                                              // Work
		// @...    &... #...       
		// @$...   &$...           #$...   file_job
		// @$$$$XX  Job
		// @$_YYYYMMDD            time_job
		// @$_YYYYMMDD$Z
		// @$*_YYYYMMDD T
		// @$**$_YYYYMMDD$
		// @$**$_YYYYMMDD$$
		// ^VALUE
		if ( z_n.starts_with_b(y,"^") ) { // File-Name
		   // ^NAME builds a link item name: "@ZZZZZZ_LINK_NAME_" plus the first character of
		   // real_test_s plus "_" plus job_permission_s. ^NAME_SUF uses SUF in place of the
		   // permission. A '_' at index 0 or 1, or at the very end, counts as no suffix.
		   bm = 1; // Analysis-Result
		   int bn  = z_n.index(y,'_'); if ( 2 > bn || bn + 1 == z_n.length( y ) ) 
		       { y = "@ZZZZZZ_LINK_" + z_n.substring_s(y,1) + "_" + z_n.substring_s(z_n.real_test_s,0,1) + '_' + job_permission_s; }
		   else { y = "@ZZZZZZ_LINK_" + z_n.substring_s(y,1,(bn - 1)) + "_" + z_n.substring_s(z_n.real_test_s,0,1) + '_' + z_n.substring_s(y,(bn + 1)); }
		} // end_if   ( ^ [_org] )
		if ( z_n.starts_with_b(y,"@") )                                                    // @
		{ if ( 'F' == z_mt_n.program_c ) { z_n.err_s = "FILE JOB Data name \"" + s_si + "\" is not right(@...)"; return false; }
		  find_name_i =    i; bool bo = find_name_b( z_n.substring_s(y,1) ,z_n.fix_a ); i = find_name_i; a = find_name_data_n;
		  if ( bo ) {
		  // For a ^ name, the result is a table name "I_<system>_<value>" rather than the item's
		  // value.
		  if ( 1 == bm ) { s = "I"+"_"+z_n.system_s+"_"+a.data_s;  bb = ay; break; } bb = aw; break; } // @$_YYYYMMDD -> A[n] -> IXXX_review_YYYYMMDD
		  // While CONTROL_IX[C_ERROR] is nonzero, an unknown @ name gives empty text instead of
		  // failing.
		  if ( 0 != CONTROL_IX[C_ERROR] ) { s = "";  bb = ay; break; }
		  return set_data_err_b(s_si); } // @XXX
		if ( z_n.starts_with_b(y,"&") )                                                    // &  _LEFT
		{ find_name_i =    i;  bool bo = find_name_b( ( z_n.starts_with_b(y,"&.") ? "&" + table_alias_s + z_n.substring_s(y,1) : y ) ,table_a ); i = find_name_i; a = find_name_data_n;
		  if ( bo ) { bb = aw; break; }
		  return set_data_err_b(s_si); } // &XXX
		if ( z_n.starts_with_b(y,"$") )                                                    // $
		{ if ( 'T' == z_mt_n.program_c ) { z_n.err_s = "TIME Data name \"" + s_si + "\" is not right($...)"; return false; }
		  bool bo = set_old_data_data_b( z_n.substring_s(y,1) ); s = set_data_data_s; type_c_ni.c = set_data_type_c;
		  if ( bo ) { bb = ay; break; }
		  if ( z_n.equal_b(y,"$_SQL_COUNT","$_SQL_COLUMN") || z_n.starts_with_b(y,"$_SQL_VALUE_") )
		  { s = ""; for ( int bn = z_n.count(z_mt_n.program_list_n.a) - 2; 0 <= bn; bn-- ) { ii_program_l bp = ( ii_program_l )z_n.get_n( z_mt_n.program_list_n.a , bn ); if ( z_n.equal_b( bp.program_s ,"NOT") ) continue;
		      if ( z_n.starts_with_b(y,"$_SQL_VALUE_") )
		      { i = z_n.to_int( z_n.substring_s(y,12) ,'-',0,1); if ( z_n.length(y) > 12 && z_n.return_b ) { if ( 1 > i ) return set_data_err_b(s_si); } else return set_data_err_b(s_si);
		        if ( z_n.count(bp.sql0_a) >= i ) s = ( String )( z_n.get_n( bp.sql0_a , --i ) );
		        if ( z_n.count(bp.data_a)     >  ( i = 1 + ( i % bp.sql_column_cnt_ix[0] ) ) ) type_c_ni.c = z_n.get_c( ( ( ii_data_l )z_n.get_n( bp.data_a , i ) ).type1_s , 0 );
		        bb = ay; break;
		      }
		      if ( z_n.equal_b(y,"$_SQL_COUNT")  ) { s = "" + bp.sql_record_cnt_ix[0]; bb = ax; break; }
		      if ( z_n.equal_b(y,"$_SQL_COLUMN") ) { s = "" + bp.sql_column_cnt_ix[0]; bb = ax; break; }
		  } // end_for   ( int bn = z_n.count(z_mt_n.program_list_n.a) - 2; 0 <= bn; bn-- )
		  if ( ax != bb ) bb = ay; break; } // $_SQL_COUNT,$_SQL_COLUMN,SQL_VALUE_n
		  return set_data_err_b(s_si); } // $XXX
		if ( z_n.starts_with_b(y,"#") )                                                    // #
		{ if ( 'T' == z_mt_n.program_c && 0 == z_n.sw_cgi ) { z_n.err_s = "TIME Data name \"" + s_si + "\" is not right(#...)"; return false; }
		  find_name_i =    i; bool bo = find_name_b( z_n.substring_s(y,1) ,z_n.common_a ); i = find_name_i; a = find_name_data_n;
		  if ( bo ) { bb = aw; break; }
		  // With sw_ii = 1 an unknown # name is an error. Otherwise it quietly becomes empty text.
		  if ( 1 == sw_ii ) { z_n.err_s = "\"#" + s_si + "\" is not found"; return false; } s = ""; bb = ay; break; }
		if ( z_n.starts_with_b(y,"!") )                                                    // !
		{ if ( 'T' == z_mt_n.program_c ) { z_n.err_s = "TIME Data name \"" + s_si + "\" is not right(!...)"; return false; }
		  if ( z_n.starts_with_b(now_kind_s,"STOP") ) { z_n.err_s = "STOP Data name \"" + s_si + "\" is not right(!...)"; return false; }
		  get_keep( z_n.substring_s(y,1) ); // KEEP-n=SQL or FILE-n=SQL only
		 // The ! result is used only when the kept SQL produced exactly two entries and the second
		 // is empty. Any other shape gives empty text.
		 if ( 2 == z_n.count(z_mt_n.sql_n.sql_a) &&  z_n.equal_b( ( String )( z_n.get_n( z_mt_n.sql_n.sql_a , 1 ) ) , "" ) )
		  s = ( String )( z_n.get_n( z_mt_n.sql_n.sql_a , 0 ) ); else s = ""; bb = ay; break; } // !SQL   // 文字列
		break; } // end_while (true)
		// A set-data lookup searches data_a, set_a and work_a in that order. The first match wins,
		// so a name in data_a hides the same name in the others.
		if ( au >= bb ) // Set-Data
		{ if      ( set_data_data_b( y ,data_a ) ) { bb = av; }
		  else if ( set_data_data_b( y ,set_a ) )  { bb = av; }
		  else if ( set_data_data_b( y ,work_a ) ) { bb = av; }
		  else return set_data_err_b(s_si); } // SET-DATA
		if ( av >= bb ) { a   =    set_data_data_n; s = set_data_data_s; type_c_ni.c  =    set_data_type_c; } // SET-DATA
		
		// The type is the first character of type1_s. An empty type1_s gives ' '.
		if ( aw >= bb ) { s = a.data_s; type_c_ni.c  =    1 > z_n.length(a.type1_s) ? ' ' : z_n.get_c(a.type1_s,0); bb = az; }
		
		if ( ax >= bb ) type_c_ni.c = '+';
		
		// The item is cleared for computed values, so item attribute suffixes such as @MARK1 fail
		// on them with set_data_err2_b.
		if ( ay >= bb ) { a = null; }
		
		if ( az >= bb ) {
		  // Without [X;Y] the value is taken whole. With it, set_unicode_s cuts it using start
		  // c.i, length d.i (-1 when not given) and the or flag o.
		  if ( -1 == c.i ) { s_ni.s = s; } else { s_ni.s = z_n.set_unicode_s( s , c.i , d.i , o ); }
		  // @COUNT, @FORM_LENGTH and @LENGTH measure the resolved text, which may already be
		  // sliced, so they work on any value. The other suffixes need a data item.
		  if ( ! z_n.equal_b(x,"") )
		  { if ( z_n.equal_b(x,"@COUNT") ) { s_ni.s = z_n.to_string_s( z_n.unicode_length(s_ni.s) ); type_c_ni.c = '+'; }
		    else if ( z_n.equal_b(x,"@FORM_LENGTH") ) { s_ni.s = z_n.to_string_s( z_n.form_length(s_ni.s) ); type_c_ni.c = '+'; }
		    else if ( z_n.equal_b(x,"@LENGTH") ) { s_ni.s = z_n.to_string_s( z_n.length(s_ni.s) ); type_c_ni.c = '+'; }
		    else
		    { if ( null == a ) return set_data_err2_b(x);
		      if      ( z_n.equal_b(x,"@ARG") ) { s_ni.s = z_n.arg_set_s(a.data_s); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(x,"@CODE") ) { s_ni.s = z_n.equal_b(a.data_s,"") ? "1" : "" + z_n.kind_code( z_n.get_c(a.data_s,0) ); type_c_ni.c = '+'; }
		      else if ( z_n.equal_b(x,"@CODE39") ) { s_ni.s = z_n.code39_s(a.data_s); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(x,"@DATE_GOOD") ) { s_ni.s = z_n.date_good_s(a.data_s,0); type_c_ni.c = ' '; }
              else if ( z_n.equal_b(x,"@DATETIME") ) { s_ni.s = z_n.date_time_edit_s(a.data_s,2); type_c_ni.c = ' '; }
              else if ( z_n.equal_b(x,"@DATETIME_GOOD") ) { s_ni.s = z_n.date_time_good_s(a.data_s); type_c_ni.c = ' '; }
              else if ( z_n.equal_b(x,"@DIGIT11") ) { s_ni.s = z_n.digit11_s(a.data_s); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(x,"@EDIT_ERROR") ) { z_mt_n.edit_b( s_ni , a.data_s ); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(x,"@FULL_SIZE") ) { s_ni.s = z_n.full_size_s(a.data_s); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(x,"@JAN") ) { s_ni.s = z_n.jan_s(a.data_s); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(x,"@LENGTH0") ) { s_ni.s = z_n.to_string_s(a.length0); type_c_ni.c = '+'; }
		      else if ( z_n.equal_b(x,"@LENGTH1") ) { s_ni.s = z_n.to_string_s(a.length1); type_c_ni.c = '+'; }
		      else if ( z_n.equal_b(x,"@LENGTH2") ) { s_ni.s = z_n.to_string_s(a.length2); type_c_ni.c = '+'; }
		      else if ( z_n.equal_b(x,"@LOWER") ) { s_ni.s = z_n.to_lower_s(s_ni.s); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(x,"@MARK1") ) { s_ni.s = z_n.to_string_s(a.mark1_c); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(x,"@MARK2") ) { s_ni.s = z_n.to_string_s(a.mark2_c); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(x,"@MARK3") ) { s_ni.s = a.mark3_s; type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(x,"@MARK4") ) { s_ni.s = a.mark4_s; type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(x,"@NEXT") ) { s_ni.s = z_n.next_s(a.data_s); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(x,"@OLD") ) { s_ni.s = a.data_save_s; type_c_ni.c = 1 > z_n.length(a.type1_s) ? ' ' : z_n.get_c(a.type1_s,0); }
		      else if ( z_n.equal_b(x,"@SELECT") ) { s_ni.s = a.select_s; type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(x,"@SPACE") ) { s_ni.s = ""; for ( i = 0; i < z_n.length(a.data_s); i++ ) s_ni.s+=( ' ' > z_n.get_c(a.data_s,i) ? ' ' : z_n.get_c(a.data_s,i) ); }
		      else if ( z_n.equal_b(x,"@TRIM") ) { s_ni.s = z_n.trim_s(a.data_s); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(x,"@TITLE") ) { s_ni.s = a.title_s; type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(x,"@TYPE1") ) { s_ni.s = a.type1_s; type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(x,"@TYPE2") ) { s_ni.s = z_n.to_string_s(a.type2_c); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(x,"@UPPER") ) { s_ni.s = z_n.to_upper_s(s_ni.s); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(x,"@WHERE") ) { s_ni.s = a.where_s; type_c_ni.c = ' '; }
		      else return set_data_err2_b(x);
		  }} // @.
		} // end-if   ""
		if ( 0 == f ) { return true; } // ( 0 == f ) != 追加
		s_ni.s =  s_si + ak + ( z_n.equal_b(al,"'") ? z_mt_n.db_n.n_s : "" ) + al + an + ( ( z_n.equal_b(al,"") && z_n.equal_b(s_ni.s,"") ) ? "0" : "" ) + s_ni.s + am + al;  return true;
	} // end   set_data_b(  // data{1}or[data{2}]or[[data{3};][data{4}]] -> data{1}or[/data{2}/]

} // end   ii_program_l
