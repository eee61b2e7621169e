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
	/// Returns true with the value in s_ni.s and the type mark in type_c_ni.c. The mark is '+' for
	/// counts, '-' for numeric literals, the first character of an item's type1_s for item values,
	/// and otherwise usually blank. sw_ii is read only by the # rule, where 1 turns a missing
	/// common name into an error instead of empty text.
	/// </summary>
	public bool  set_data_b(  // data{1}or[data{2}]or[[data{3};][data{4}]] -> data{1}or[/data{2}/]
		ii_zz_l         s_ni                       // set-data
	,	ii_zz_l         type_c_ni                  // Type
	,	string          s_si                       // data{1}or[data{2}]or[[data{3};][data{4}]]
	,   int             sw_ii                      // 1=error end
	)
	{
		// Both outputs are cleared first, so the empty-text and literal returns below give a blank
		// type without setting it again.
		s_ni.s              = "";
		type_c_ni.c         = ' ';
		// data_n is the item whose fields the item-only @ attributes read. It is nulled later for
		// STRING and COUNT results, which makes those attributes fail for system values.
		ii_data_l       data_n          = new ii_data_l();     // data
		// compute_b writes X into start_n.i, so the -1 set below is replaced only when a bracket
		// part has been parsed.
		ii_zz_l         start_n         = new ii_zz_l();       // 開始文字数 [
		ii_zz_l         length_n        = new ii_zz_l();       // 文字数 ;
		// A value of -1 in start_n.i means no [X;Y] slice was given, and the final step at the end
		// tests exactly this.
		start_n.i                       = -1;
		length_n.i                      = -1;
		int             add_i           = 0;                   // 追加
		int             i               = 0;
		// sw_length_i stays 1 (Y is a length) unless the bracket part holds ";;", which sets it to 0
		// (Y is the last position) before it is passed to set_unicode_s.
		int             sw_length_i     = 1;                   // or
		// s collects the resolved value before any slice or attribute is applied to it.
		string          s               = "";                  // 文字列
		// attribute_s holds an @ suffix, upper-cased, for use after the value is known.
		string          attribute_s     = "";                  // 抽出文字列
		string          name_s;                                // 文字列
		ii_zz_l         position_n      = new ii_zz_l();       // Index
		// work_n carries each bracket part to compute_b and also receives edit_b output for _T and
		// _TABLE.
		ii_zz_l         work_n          = new ii_zz_l();       // work;
		ii_zz_l         delimiter_n     = new ii_zz_l();       // ;]
		data_n                          = new ii_data_l();     // Set-Data
		// The add_ values are read only by the last statement, which runs when add_i is nonzero
		// and wraps the result into a LIKE comparison.
		string          add_operator_s  = " LIKE ";
		string          add_quote_s     = "'";
		string          add_suffix_s    = "";                  // data_c
		string          add_prefix_s    = "";
		// left_i has three meanings: 0 sends the left name through set_alias_column_name_s, 1 (R
		// or N) later becomes the index of the last '.', and -9 (C) drops the left column.
		int             left_i          = 0;                   // []内の左右処理
		// A right_name_s of "?" means the right side is the value of a looked-up data item rather
		// than a column name.
		string          right_name_s    = "";                  // []内左右の左用変数
		string          like_kind_s     = "";
		// operator_s and operator2_s are joined, so ">" plus "=" gives ">=" and "<" plus ">" gives
		// "<>".
		string          operator_s      = "";
		string          operator2_s     = "";
		// Empty input is returned as empty text with a blank type, and no name rule runs.
		if ( z_n.equal_b(s_si ,"")                                             ) { s_ni.s = ""; return true; } // ""はそのまま返す
		// A text wrapped in single quotes is a literal. Its doubled quotes are collapsed, so
		// 'It''s' gives It's. The length test keeps a lone quote from counting as both ends. No
		// trim is done first, so a leading space stops the match.
		if ( 1 < z_n.length(s_si) && '\'' == z_n.get_c(s_si ,0) && '\'' == z_n.get_c(s_si ,z_n.length(s_si) - 1) )
		{ s_ni.s = z_n.replace_s( z_n.substring_s( s_si , 1 , z_n.length(s_si) - 2 ) , "''" , "'" ); return true; }
		// From here name_s holds the trimmed, upper-cased name, so every name match below ignores
		// case. The raw s_si is still used for error text and for the bracket scan.
		name_s = z_n.trim_s( z_n.to_upper_s(s_si) );                                // 文字列
		// The state values are ordered on purpose. Each later stage tests "stage >= state_i", so a
		// lower state_i falls through every stage after it. For example, state_i = SET_DATA (2) runs
		// the set-data lookup, which moves to SET_DATA_DATA and then DATA and finally END output.
		// state_i = NUMBER (8) skips every stage, because s_ni.s was already set by the numeric branch.
		int           NAME           =  1;  // the name rules
		int           SET_DATA       =  2;  // the set-data lookup
		int           SET_DATA_DATA  =  3;  // the set-data item found
		int           DATA           =  4;  // an item's value and type
		int           COUNT          =  5;  // a count: type '+'
		int           STRING         =  6;  // a text: no item
		int           END            =  7;  // the output
		int           NUMBER         =  8;  // a number: done
		// state_i 0 means nothing is decided yet. Only then does the numeric literal check below
		// run.
		int           state_i        =  0;  // Start
		// __TYPE[__DATA1;__DATA2]
		position_n.i                = z_n.index( s_si ,'[' );                      // [Start-Point]
		if ( 0 < position_n.i )                                                       // [Start-Point]
		{　 while( true ) {                                                    // L[]
			// The name is the part before '['. It is trimmed before upper-casing, the reverse of
			// the order used for plain names.
			name_s = z_n.to_upper_s( z_n.trim_s( z_n.substring_s( s_si , 0 , position_n.i ) ) );
			position_n.i++;                                                            // [Start-Point]
			// If nothing comes before the '[', the whole input is treated as the name and the
			// bracket scan is dropped. position_n.i is reset to 0.
			if ( z_n.equal_b(name_s,"") ) { name_s = z_n.trim_s( z_n.to_upper_s(s_si) ); position_n.i = 0; break; }
			// X is read up to the first ';' or ']', and the delimiter found tells whether a Y part
			// follows.
			if ( ! z_n.word_b( work_n , position_n , delimiter_n , s_si , ";]" , 1 ) ) { return false; } // SET-DATA1[X;Y]
			if ( ';' == delimiter_n.c )                             // ";]"
			{ while( true ) { if ( z_n.length(s_si) > position_n.i && ' '  > z_n.get_c(s_si , position_n.i) ) { position_n.i++; } else { break; } }
			  // For example NAME[2;;5] gives X 2 and passes 5 with sw_length_i 0, where NAME[2;5]
			  // passes 5 with sw_length_i 1.
			  if ( z_n.length(s_si) > position_n.i && ';' == z_n.get_c(s_si,position_n.i) ) { sw_length_i = 0; position_n.i++; }
			}
			// X can be an expression over names, for example NAME[LEN+1], because compute_b
			// resolves non-numeric words through set_data_b.
			if ( ! compute_b( start_n , work_n.s ) ) { return false; } // Text Error_set ( s )
			// Zero is rejected as a position. A negative X is not checked here and goes on to
			// set_unicode_s as it is.
			if ( 0 == start_n.i ) { z_n.err_s = "\"(" + work_n.s + ")=0\" is not right(Zero,Position)"; return false; }
			if ( ';' == delimiter_n.c ) // ";]"
			{ if ( ! z_n.word_b( work_n , position_n , delimiter_n , s_si , "]" , 1 ) ) { return false; } // SET-DATA2[
			  // Y goes through the same arithmetic and name lookup as X.
			  if ( ! compute_b( length_n , work_n.s ) ) { return false; } // Text Error_set ( s )
			} // SET-DATA1[X;Y]
                        // Setting state_i to NAME (1) still lets the name loop below run, but the
                        // numeric-literal check is skipped. A bracketed value is always treated as
                        // a name.
                        state_i = NAME; break;
		}} // L[]
		// Literals are recognised only when no bracket part was given and the text did not start
		// with '['.
		if ( 0 == state_i )                                                                                       // =9 -9 part
		{ int     code_i                =  0;                                                                    // Work
		  // The while(true) is a block that can be left early. Each successful test ends it with
		  // break.
		  while (true)
		  { z_n.to_decimal_d( s_si , '-' , z_n.decimal_d(0) , 0 ); if ( z_n.return_b ) { s_ni.s = s_si; type_c_ni.c = '-'; state_i = NUMBER; break; } // num [---]
		  // Text that fails the decimal parse but passes the double parse is also kept verbatim as
		  // a number.
		  z_n.to_double_o( s_si , 0 , 0 );         if ( z_n.return_b ) { s_ni.s = s_si; type_c_ni.c = '-'; state_i = NUMBER; break; } // num [---
		  s = z_n.to_upper_s(s_si);
		  // 0X followed by 1 to 4 hex digits becomes one character. For example 0x41 gives 4*16+1
		  // = 65, which is 'A'. The digit scan stops at the first non-hex character and keeps the
		  // value so far, so 0X4G gives code 4. The type stays blank.
		  if ( z_n.starts_with_b(s,"0X") &&  3 <= z_n.length(s) && 6 >= z_n.length(s) ) { i = 2; for ( ; z_n.length(s) > i ; i++ ) { if ( -1 == z_n.hex(z_n.get_c(s,i)) ) { break; } code_i = code_i * 16 + z_n.hex(z_n.get_c(s,i)); } // for
		    s_ni.s = z_n.to_string_s( (char)code_i ) ; state_i = NUMBER; break; } // if ( 0X(5桁まで) ) // 16進数 0x20
		   // A text that is neither a number nor a 0X code leaves state_i at 0 and goes on to the
		   // name rules.
		   break;
		  } // while
		} // if ( 0 == state_i )
		// Loop
		// This loop runs at most once. Each branch leaves it with break after setting state_i, so the
		// loop is used as a block that can be exited early.
		while ( NAME >= state_i ) // left[A,1:=,2$,3,4#,5,6]
		{ if ( z_n.length(name_s) > 2 ) {
			// A suffix that starts with '@' at index 1 or later is split off into attribute_s and
			// applied after the value is resolved. For example NAME@LENGTH gives name_s = NAME and
			// attribute_s = @LENGTH.
			// Names of two characters or fewer are never split.
			i = z_n.index( name_s , '@' , 1 ); if ( -1 != i ) { attribute_s = z_n.to_upper_s( z_n.substring_s( name_s , i ) ); name_s = z_n.to_upper_s( z_n.substring_s( name_s , 0 , i ) ); } } // @COUNT
		// Only names that start with '_' reach the switch and the underscore prefix rules. Their
		// block ends before the ^ @ & $ # ! rules.
		if ( z_n.starts_with_b(name_s,"_") )
		{
		// Exact names are matched first, so a name such as _SELECT_COUNT or _ORDER_COUNT never
		// reaches the prefix rules below. STRING keeps the type set here (normally blank) and
		// COUNT makes it '+'.
		switch( name_s ) { // left
		// Some names give fixed characters: _ is a space, _A is '@', _L is '{', _R is '}', _Q is
		// '?', _S is '#', _TT is "~~" and _YEN is a backslash.
		case "_": s   =   " ";                 state_i = STRING;  break;
		case "_A":s   =    "@";                state_i = STRING;  break;
		case "_ARG":s   =    arg_s;                state_i = STRING;  break;
		case "_C":s   =    z_mt_n.db_n.c_s;                state_i = STRING;  break;
		case "_CGI_INFO":s   =    z_n.cgi_info_s;                state_i = STRING;  break;
		case "_CGI_INFO_BEGIN":s   =    z_n.cgi_info_begin_s;                state_i = STRING;  break;
		case "_CGI_INFO_JOB":s   =    z_n.cgi_info_job_s;                state_i = STRING;  break;
		case "_CGI_INFO_END":s   =    z_n.cgi_info_end_s;                state_i = STRING;  break;
		case "_CHECK1_TYPE":s   =    z_mt_n.db_n.CHECK1_TYPE_S;                state_i = STRING;  break;
		case "_CHECK2_TYPE1":s   =    z_n.CHECK2_TYPE1_CHAR_S+","+z_n.CHECK2_TYPE1_NCHAR_S+","+z_n.CHECK2_TYPE1_DECIMAL_S+","+z_n.CHECK2_TYPE1_DATETIME_S+","+z_n.CHECK2_TYPE1_FLOAT_S;                state_i = STRING;  break;
		case "_CHECK2_TYPE1_CHAR":s   =    z_n.CHECK2_TYPE1_CHAR_S;                       state_i = STRING;  break;
		case "_CHECK2_TYPE1_NCHAR":s   =    z_n.CHECK2_TYPE1_NCHAR_S;                     state_i = STRING;  break;
		case "_CHECK2_TYPE1_DECIMAL":s   =    z_n.CHECK2_TYPE1_DECIMAL_S;                 state_i = STRING;  break;
		case "_CHECK2_TYPE1_FLOAT":s   =    z_n.CHECK2_TYPE1_FLOAT_S;                     state_i = STRING;  break;
		case "_CHECK2_TYPE1_DATETIME":s   =    z_n.CHECK2_TYPE1_DATETIME_S;               state_i = STRING;  break;
		case "_CHECK2_TYPE1_INT":s   =    z_n.CHECK2_TYPE1_INT_S;                         state_i = STRING;  break;
		case "_CHECK2_TYPE2_CHAR":s   =    z_n.CHECK2_TYPE2_CHAR_S;                       state_i = STRING;  break;
		case "_CHECK2_TYPE2_NCHAR":s   =    z_n.CHECK2_TYPE2_NCHAR_S;                     state_i = STRING;  break;
		case "_CHECK2_TYPE2_DECIMAL":s   =    z_n.CHECK2_TYPE2_DECIMAL_S;                 state_i = STRING;  break;
		case "_CL":s   =    z_mt_n.db_n.cl_s;                      state_i = STRING;  break;
		case "_CODE":s   =    code_s;            state_i = STRING;  break;
		case "_CODE39":s   =    code39_s;            state_i = STRING;  break;
		// _COMPUTER is the upper-cased machine name with '-' replaced by '_'. _COMPUTER_NAME keeps
		// the '-'.
		case "_COMPUTER": s   =    z_n.replace_s(z_n.to_upper_s(z_n.machine_name_s()),'-','_');            state_i = STRING;  break;
		case "_COMPUTER_NAME":s   =    z_n.to_upper_s(z_n.machine_name_s());                 state_i = STRING;  break;
		// The type is the first character of the first common item's type1_s. STRING keeps that
		// type, because only the DATA and COUNT stages overwrite it.
		case "_COUNTER"     :s    =    ( ( ii_data_l )z_n.get_n( z_n.common_a , 0 ) ).data_s; type_c_ni.c = z_n.get_c( ( ( ii_data_l )z_n.get_n( z_n.common_a , 0 ) ).type1_s , 0 ); state_i = STRING; break;
		case "_CR":s   =    z_mt_n.db_n.cr_s;                       state_i = STRING;  break;
		case "_CURSOR_BEGIN":s   =    z_mt_n.db_n.cursor_begin9_s;   state_i = STRING;  break;
		case "_CURSOR_CURSOR":s   =    z_mt_n.db_n.cursor_cursor_s;  state_i = STRING;  break;
		case "_CURSOR_END":s   =    z_mt_n.db_n.cursor_end0_s;        state_i = STRING;  break;
		case "_CURSOR_FETCH":s   =    z_mt_n.db_n.cursor_fetch_s;     state_i = STRING;  break;
		case "_CURSOR_LOOP":s   =    z_mt_n.db_n.cursor_loop_s;       state_i = STRING;  break;
		case "_CURSOR_START":s   =    z_mt_n.db_n.cursor_start_s;     state_i = STRING;  break;
		case "_CURSOR_STOP":s   =    z_mt_n.db_n.cursor_stop_s;       state_i = STRING;  break;
		case "_D":s   =    z_mt_n.db_n.d_s;                       state_i = STRING;  break;
		// _DATA hands the current item to the DATA stage, which takes its value and type and keeps
		// data_n so item attributes work. Without a current item this is an error.
		case "_DATA":if ( now_kind_b() ) { data_n = now_n; state_i = DATA;  break; } return set_data_err_b(s_si); // _START
		case "_GROUP_COUNT":                                      // データ数 注意***データ数はDATA_NAME無い為_LEFTと同じ
		case "_LEFT_COUNT":                                       // データ数
		case "_SELECT_COUNT":                                     // データ数
		// These four counts exclude element 0 of data_a, the start item. A list of four elements
		// gives "3".
		case "_DATA_COUNT":                  s   =    ""+( z_n.count(data_a) - 1 ); state_i = COUNT;  break;
		case "_DATA_ALL":            s   =    data_name_all_s;        state_i = STRING;  break;
		case "_DATE":                s   =    date_s;                 state_i = STRING;  break;
		case "_DATE_GOOD":           s   =    date_good_s;            state_i = STRING;  break;
		case "_DATETIME":            s   =    date_time_s;            state_i = STRING;  break;
		case "_DATETIME_GOOD":       s   =    date_time_good_s;       state_i = STRING;  break;
		case "_DIGIT11":             s   =    digit11_s;              state_i = STRING;  break;
		case "_DB":                  s   =    ""+z_n.db_c;                     state_i = STRING;  break;
		case "_DB_ERROR":            s   =    z_n.db_error_s;                  state_i = STRING;  break;
		// For example, with separator "_", system AB and real_test REAL this gives "I_AB_R". When
		// db_c is 'P' it gives "i_ab_r", and when db_c is 'D' it gives just "R".
		case "_DB_HEADER":           s   =    (( 'D' == z_n.db_c ) ? "" : "I"+z_mt_n.db_n.user_sep_s+z_n.system_s+z_mt_n.db_n.user_sep_s) + z_n.substring_s( z_n.real_test_s , 0 , 1 ); if ( 'P' == z_n.db_c ) s = z_n.to_lower_s( s ); state_i = STRING;  break;
		case "_DB_I_ERROR":          s   =    z_n.db_i_error_s;                state_i = STRING;  break;
		case "_DB_SOFT":             s   =    z_n.db_soft_s;                   state_i = STRING;  break;
		case "_DRIVES"     :         s    =    z_n.drives_s(); state_i = STRING;  break;
		case "_E":                   s   =    z_mt_n.db_n.e_s;                 state_i = STRING;  break;
		case "_EC":                  s   =    z_mt_n.db_n.ec_s;                state_i = STRING;  break;
		case "_EDIT":                s   =    edit_s;                          state_i = STRING;  break;
		case "_EDIT_ERROR":          s   =    edit_error_s;                       state_i = STRING;  break;
		case "_ENVIRONMENT":         s   =    environment_s;                   state_i = STRING;  break;
		case "_ERROR":               s   =    z_n.err_s;                       state_i = STRING;  break;
		case "_EXE_NAME":            s   =    z_n.exe_name_s;                  state_i = STRING;  break;
		case "_EXE_OPTION":          s   =    z_n.exe_option_s;                state_i = STRING;  break;
		case "_EXE_PARAM":           s   =    z_n.exe_param_s;                 state_i = STRING;  break;
		case "_EXE_PATH":            s   =    z_n.exe_path_s;                  state_i = STRING;  break;
		// The _FIND_ values are marked COUNT, so their type is '+'.
		case "_FIND_CHAR":           s   =    find_char_s;                     state_i = COUNT;  break;
		case "_FIND_CHAR_NOT":       s   =    find_char_not_s;                 state_i = COUNT;  break;
		case "_FIND_CHAR_LAST":      s   =    find_char_last_s;                state_i = COUNT;  break;
		case "_FIND_CHAR_LAST_NOT":  s   =    find_char_last_not_s;            state_i = COUNT;  break;
		case "_FIND_STRING":         s   =    find_string_s;                   state_i = COUNT;  break;
		case "_FIND_STRING_NOT":     s   =    find_string_not_s;               state_i = COUNT;  break;
		case "_FIND_STRING_LAST":    s   =    find_string_last_s;              state_i = COUNT;  break;
		case "_FIND_STRING_LAST_NOT":s   =    find_string_last_not_s;          state_i = COUNT;  break;
		// _FOR and _FROM return database text but are also marked COUNT, so their type is '+'.
		case "_FOR":                 s   =    z_mt_n.db_n.for_s;               state_i = COUNT;  break;
		case "_FROM":                s   =    z_mt_n.db_n.from_s;              state_i = COUNT;  break;
		case "_PART":                s   =    z_n.part_s;                      state_i = STRING;  break;
		case "_SETUP":               s   =    z_n.setup_s;                     state_i = STRING;  break;
		case "_SPACE":               s   =    space_s;                         state_i = STRING;  break;
		case "_SQL":                 s   =    z_n.sql_s;                       state_i = STRING;  break;
		// _SQL_FILE joins the job name with the hour and minute texts.
		case "_SQL_FILE":            s   =    z_n.job_s + z_n.hh_s + z_n.mm_s; state_i = STRING;  break;
		case "_SQL_FILE_COUNT":      s   =    ""+file_record_cnt;              state_i = COUNT;  break;
		case "_SQL_FILE_COLUMN":     s   =    ""+file_column_cnt;              state_i = COUNT;  break;
		case "_SQL_OLD":             s   =    z_n.sql_old_s;                   state_i = STRING;  break;
		case "_FONT":                s   =    ""+z_n.font_org_s;               state_i = STRING;  break;
		case "_FONT_SIZE":           s   =    ""+z_mt_n.font_org_i;            state_i = COUNT;  break;
		case "_FRAMEWORK":           s   =    ""+z_n.FRAMEWORK_C;              state_i = STRING;  break;
		case "_FROM_WORK":           s   =    ""                      ;        state_i = COUNT;  break; // 入力レコード数 _FROM
		case "_FROM_COUNT":          s   =    ""+z_n.count(join_a)    ;        state_i = COUNT;  break; // データ数
		// The '*' in from_dual_s is replaced by the system name followed by the first letter of
		// real_test_s.
		case "_FROM_DUAL":           s   =    z_n.replace_s(z_mt_n.db_n.from_dual_s,"*",(z_n.system_s + z_n.substring_s(z_n.real_test_s,0,1))); state_i = STRING;  break;
		case "_FULL_SIZE":           s   =    full_size_s;            state_i = STRING;  break;
		case "_FUNC_BEGIN":          s   =    z_mt_n.db_n.func_begin_s; state_i = STRING;  break;
		case "_FUNC_END":            s   =    z_mt_n.db_n.func_end_s;   state_i = STRING;  break;
		case "_FUNC_RETURNS":        s   =    z_mt_n.db_n.func_returns_s;   state_i = STRING;  break;                     
		case "_HAVING":              s   =    having_s;               state_i = STRING;  break;
		case "_HHMM":                s   =    z_n.hh_s + z_n.mm_s;             state_i = STRING;  break;
		// The path is built as drive, dir, I, dir, BIN, dir, then IPRINT followed by the OS and
		// framework characters and ".EXE". _I below gives the same folder without the file name.
		case "_IPRINT":              s   =    z_n.os_drive_s + z_n.dir_s + "I" + z_n.dir_s + "BIN" + z_n.dir_s + "IPRINT" + (""+z_n.os_c) + (""+z_n.FRAMEWORK_C) + ".EXE"; state_i = STRING; break; 
		case "_INP_OUT":             s   =    z_n.inp_out_s;                   state_i = STRING;  break;
		case "_INPUT":               s   =    z_n.input_c+"";                  state_i = STRING;  break;
		case "_INSTANCE":            s   =    z_n.instance_s;                  state_i = STRING;  break;    
		case "_I":                   s   =    z_n.os_drive_s + z_n.dir_s + "I" + z_n.dir_s + "BIN" + z_n.dir_s; state_i = STRING;  break;
		// For example system AB and real_test REAL give "i_ab_real".
		case "_IDB_L":               s   =    z_n.to_lower_s("I_"+z_n.system_s+"_"+z_n.real_test_s); state_i = STRING;  break;
		case "_IV":                  s   =    z_n.iv_s;                        state_i = STRING;  break;
		case "_JAN":                 s   =    jan_s;                           state_i = STRING;  break;
		case "_JOB":                 s   =    z_n.job_s;                       state_i = STRING;  break;
		case "_JOB_NAME":            s   =    z_n.job_name_s;                  state_i = STRING;  break;
		case "_JOB_PERMISSION":      s   =    job_permission_s;                state_i = STRING;  break;
		case "_SQL_PERMISSION":      s   =    sql_permission_s;                state_i = STRING;  break;
		case "_L":                   s   =    "{";                             state_i = STRING;  break;
		case "_LANG":                s   =    z_n.lang_s;                      state_i = STRING;  break;
		case "_LANG_SYSTEM":         s   =    z_n.lang_system_s;               state_i = STRING;  break;
		case "_LIST_BOX_COMMENT":    s   =    z_mt_n.listbox_n.comment_s;                      state_i = STRING;  break;
		case "_LOCK1":               s   =    z_mt_n.db_n.lock1_s;             state_i = STRING;  break;
		case "_LOCK2":               s   =    z_mt_n.db_n.lock2_s;             state_i = STRING;  break;
		case "_LOGIN_ID":            s   =    login_id_s;                      state_i = STRING;  break;
		case "_LOGIN_ID_ADMIN":      s   =    z_mt_n.db_n.admin_s;             state_i = STRING;  break;
		case "_LOWER":               s   =    lower_s;                         state_i = STRING;  break;
		// These names go through _pmx_s with no input/output part. With permission ABCD and
		// real_test REAL, _MX gives "MX_ABCD_R" and _MM gives "MM_ABCD_R".
		case "_M":case "_MM":case "_MX": s   =    _pmx_s(name_s,z_n.real_test_s,"",job_permission_s); state_i = STRING; break;
		// Here the real/test word comes from the name itself. _M_TEST gives kind M (text up to the
		// second '_') and "TEST" from index 3, so with permission ABCD the result is "M_ABCD_T".
		case "_M_REAL":case "_M_TEST": s   =    _pmx_s(name_s,z_n.substring_s(name_s,3,4),"",job_permission_s);  state_i = STRING; break;
		// This is the same as above, but the word starts at index 4 after the two-letter kind.
		case "_MM_REAL":case "_MM_TEST": s   =    _pmx_s(name_s,z_n.substring_s(name_s,4,4),"",job_permission_s);  state_i = STRING; break;
		case "_MENU_KIND":           s   =    z_n.menu_kind_s;                 state_i = STRING;  break;
		case "_MENU_PERMISSION":     s   =    z_n.menu_permission_s;           state_i = STRING;  break;
		case "_MENU_SECURITY":       s   =    z_n.menu_security_s;             state_i = STRING;  break;
		case "_N":                   s   =    z_mt_n.db_n.n_s;                 state_i = STRING;  break;
		// If now_kind_b() is false, state_i stays unchanged, so _NAME falls through to the prefix and
		// number rules below instead of failing here.
		case "_NAME":                if ( now_kind_b() ) { s = now_n.name_s; state_i = STRING; break; } break;
		case "_NEXT":                s   =    next_s;                          state_i = STRING;  break;
		case "_NEW_LINE":            s   =    z_n.new_line_s();                state_i = STRING;  break;
		case "_NOW_DATE":            s   =    z_mt_n.db_n.now_date_s;          state_i = STRING;  break;
		case "_NOW0":                s   =    z_mt_n.db_n.now0_s;              state_i = STRING;  break;
		case "_NOW8":                s   =    z_mt_n.db_n.now8_s;              state_i = STRING;  break;
		case "_NOW17":               s   =    z_mt_n.db_n.now17_s;             state_i = STRING;  break;
		case "_O":                   s   =    o_o_s;                           state_i = STRING;  break;
		case "_O_DATA":              s   =    z_mt_n.db_n.o_data_s;            state_i = STRING;  break;
		case "_O_DATA_SQL":          s   =    z_mt_n.db_n.o_data_sql_s;        state_i = STRING;  break;
		case "_O_DEFAULT":           s   =    z_mt_n.db_n.o_default_s;         state_i = STRING;  break;
		case "_O_END":               s   =    z_mt_n.db_n.o_end_s;             state_i = STRING;  break;
		case "_O_END_IF":            s   =    z_mt_n.db_n.o_end_if_s;          state_i = STRING;  break;
		case "_O_EQUAL":             s   =    z_mt_n.db_n.o_equal_s;           state_i = STRING;  break;
		case "_O_IF":                s   =    z_mt_n.db_n.o_if_s;              state_i = STRING;  break;
		case "_O_IN1":               s   =    z_mt_n.db_n.o_in1_s;             state_i = STRING;  break;
		case "_O_IN2":               s   =    z_mt_n.db_n.o_in2_s;             state_i = STRING;  break;
		case "_O_NEW":               s   =    z_mt_n.db_n.o_new_s;             state_i = STRING;  break;
		case "_O_OLD":               s   =    z_mt_n.db_n.o_old_s;             state_i = STRING;  break;
		case "_O_DECLARE":           s   =    z_mt_n.db_n.o_declare_s;             state_i = STRING;  break;
		case "_O_SET":               s   =    z_mt_n.db_n.o_set_s;             state_i = STRING;  break;
		case "_O_THEN":              s   =    z_mt_n.db_n.o_then_s;            state_i = STRING;  break;
		case "_OBJECT_AS":           s   =    z_mt_n.db_n.object_as_s;         state_i = STRING;  break;
		case "_OBJECT_BEGIN":        s   =    z_mt_n.db_n.object_begin_s;      state_i = STRING;  break;
		case "_OBJECT_END":          s   =    z_mt_n.db_n.object_end_s;        state_i = STRING;  break;
		case "_OBJECT_MAIN":         s   =    z_mt_n.db_n.object_main_s;       state_i = STRING;  break;
		// When order_count is zero this falls back to the number of data items without the start
		// item.
		case "_ORDER_COUNT":         s   =    ""+( 0 == order_count ? ( z_n.count(data_a) - 1 ) : order_count ); state_i = COUNT;  break;
		case "_OS":                  s   =    ""+z_n.os_c;                     state_i = STRING;  break;
		case "_OS_DRIVE":            s   =    z_n.os_drive_s;                  state_i = STRING;  break;
		case "_OS_VERSION":          s   =    z_n.os_ver_s;                    state_i = STRING;  break;
		case "_P":                   s   =    z_n.dir_s;                       state_i = STRING;  break;
		// _PASS_DAY takes two characters from index 6 of pass_date_s, or empty when it is unset.
		case "_PASS_DAY":            s   =    z_n.equal_b(z_mt_n.pass_date_s,"") ? "" : z_n.substring_s( z_mt_n.pass_date_s , 6 , 2 ) ; state_i = STRING;  break;
		case "_PASSWORD":            s   =    z_n.password_s;                  state_i = STRING;  break;
		case "_PASSWORD64_CHECK":    s   =    z_n.password64_check_s;          state_i = STRING;  break;
		case "_PASSWORD_LINK":       s   =    z_n.password_s;                  state_i = STRING;  break;
		case "_PAGE_SW":             s   =    z_n.page_sw_s;                   state_i = STRING;  break;
		case "_PATH":                s   =    z_n.path_s;                      state_i = STRING;  break;
		// These security names fail with NOT READY until sw_security_b has been set.
		case "_PERMISSION":          if ( ! sw_security_b ) { z_n.err_s = "NOT READY(" + name_s + ")"; return false; } s= z_n.person_permission_s; state_i = STRING; break;
		case "_PERSON":              if ( ! sw_security_b ) { z_n.err_s = "NOT READY(" + name_s + ")"; return false; } s= z_n.person_s;            state_i = STRING; break;
		case "_SECURITY":            if ( ! sw_security_b ) { z_n.err_s = "NOT READY(" + name_s + ")"; return false; } s= z_n.person_security_s;   state_i = STRING; break;
		case "_PERSON_NAME":         if ( ! sw_security_b ) { z_n.err_s = "NOT READY(" + name_s + ")"; return false; } s= z_n.person_name_s;       state_i = STRING; break;
		case "_PROC":                s   =    z_mt_n.db_n.proc_s;              state_i = STRING;  break;
		case "_PROC_L":              s   =    z_mt_n.db_n.proc_l_s;            state_i = STRING;  break;
		case "_PROC_R":              s   =    z_mt_n.db_n.proc_r_s;            state_i = STRING;  break;
		// sql_record_cnt_ix and sql_column_cnt_ix are read by slot: 0 for _SQL_COUNT, 1 and 2 for
		// SQL1 and SQL2, 3 for _PROGRAM_COUNT, 4 for the set-data SQL and 5 for the repeat SQL.
		case "_PROGRAM_COUNT":       s = "" + sql_record_cnt_ix[3]; state_i = COUNT; break;
		case "_PROGRAM_DATA":        s   =    program_name_data_s;             state_i = STRING;  break;
		case "_PROGRAM_KEY":         s   =    program_name_key_s;              state_i = STRING;  break;
		// _PROGRAM_NO is the current size of the shared program list.
		case "_PROGRAM_NO":          s   =    ""+z_n.count(z_mt_n.program_list_n.a);     state_i = COUNT;  break; // Program-list
		case "_Q":                   s   =    "?";             state_i = STRING;  break;
		case "_R":                   s   =    "}";             state_i = STRING;  break;
		case "_READ1_DATA":          s   =    read1_n.data_s;  state_i = STRING;  break;
		case "_READ2_DATA":          s   =    read2_n.data_s;  state_i = STRING;  break;
		case "_REAL_TEST":           s   =    z_n.real_test_s; state_i = STRING;  break;
		case "_REAL_TEST_L":         s   =    z_n.to_lower_s(z_n.real_test_s); state_i = STRING;  break;
		case "_RECEIVE_LANG":        s   =    z_n.receive_lang_s; state_i = STRING;  break;
		case "_RECEIVE_SYSTEM":      s   =    z_n.receive_system_s; state_i = STRING;  break;
		case "_RECEIVE_JOB":         s   =    z_n.receive_job_s; state_i = STRING;  break;
		case "_RECEIVE_PERSON":      s   =    z_n.receive_person_s; state_i = STRING;  break;
		case "_RECEIVE_COMPUTER_NAME":   s   =    z_n.receive_computer_name_s; state_i = STRING;  break;
		case "_RECEIVE":             s   =    z_n.receive_s; state_i = STRING;  break;
		case "_RECEIVE_SW":          s   =    z_n.receive_sw_s; state_i = STRING;  break;
		case "_REGISTRY":            s   =    z_n.registry_s; state_i = STRING;  break;
		case "_REPEAT":              s   =    z_mt_n.db_n.repeat_s; state_i = STRING;  break;
		case "_S":                   s   =    "#"; state_i = STRING;  break;
		case "_PERSON_ADMIN":        if ( ! sw_security_b ) { z_n.err_s = "NOT READY(" + name_s + ")"; return false; }
                                          // The security text is returned for PERSON or ADMIN when
                                          // menu_permission_s is ZZZZ or equals the person's
                                          // permission, and for GUEST in every case. Otherwise it
                                          // is empty, still with type '+'.
                                          if ( ( z_n.equal_b(z_n.person_security_s,"PERSON","ADMIN") && z_n.equal_b(z_n.menu_permission_s,"ZZZZ",z_n.person_permission_s) ) || z_n.equal_b(z_n.person_security_s,"GUEST") )
                                              s = z_n.person_security_s; else s = ""; state_i = COUNT;  break;
		case "_SERVER":              s   =    z_n.replace_s(z_n.server_name_s,'-','_');                     state_i = STRING;  break;
		case "_SERVER_NAME":         s   =    z_n.server_name_s; state_i = STRING;  break;
		case "_SET":                 s   =    z_n.set_s; state_i = STRING;  break;
		case "_WHERE_COUNT":                                                        // ___WHERE{1} 1-{count}
		// _WHERE_COUNT and _SET_COUNT are the number of set items without the start item.
		case "_SET_COUNT":           s   =    ""+( z_n.count(set_a) - 1 ); state_i = COUNT;  break;
		case "_SET1":                s   =    ""+z_mt_n.db_n.set1_s;              state_i = STRING;    break;
		case "_SET2":                s   =    ""+z_mt_n.db_n.set2_s;              state_i = STRING;    break;
		case "_SPLIT_COUNT":         s   =    ""+z_n.split_count; state_i = COUNT;  break;
		case "_SQL_1_UPDATE":        s   =    ""+z_n.db_record_cnt; state_i = COUNT;  break;
		case "_SQL_CHAR_SET":        s   =    z_mt_n.db_n.sql_char_set_s;     state_i = STRING;  break;
		case "_SQL_COUNT":           s   =    ""+sql_record_cnt_ix[ 0 ]; state_i = COUNT; break; // Include header sql record
		case "_SQL_COUNT_123":       s   =    ""+z_n.sql_count_123;      state_i = COUNT; break;
		case "_SQL_COLUMN":          s   =    ""+sql_column_cnt_ix[ 0 ]; state_i = COUNT; break; // Include header sql-column
		case "_SQL_DATETIME":        s   =    z_mt_n.db_n.sql_date_time_s;    state_i = STRING;  break;
		case "_SQL_LENGTH":          s   =    z_mt_n.db_n.sql_length_s;       state_i = COUNT;  break;
		case "_SQL_NCHAR":           s   =    z_mt_n.db_n.sql_nchar_s;        state_i = STRING;  break;
		case "_SQL_NULL":            s   =    z_mt_n.db_n.sql_null_s;         state_i = STRING;  break;
		case "_SQL_NVARCHAR":        s   =    z_mt_n.db_n.sql_nvarchar_s;     state_i = STRING;  break;
		case "_SQL_REPEAT_COUNT":    s   =    ""+sql_record_cnt_ix[ 5 ]; state_i = COUNT; break;
		case "_SQL_REPEAT_COLUMN":   s   =    ""+sql_column_cnt_ix[ 5 ]; state_i = COUNT; break;
		case "_SQL_SET_COUNT":       s   =    ""+sql_record_cnt_ix[ 4 ]; state_i = COUNT; break; // SET-DATA
		case "_SQL_SET_COLUMN":      s   =    ""+sql_column_cnt_ix[ 4 ]; state_i = COUNT; break; // SET-DATA
		case "_SQL_VARCHAR":         s   =    z_mt_n.db_n.sql_varchar_s;      state_i = STRING;  break;
		case "_SQL1_COUNT":          s   =    ""+sql_record_cnt_ix[ 1 ]; state_i = COUNT; break;
		case "_SQL1_COLUMN":         s   =    ""+sql_column_cnt_ix[ 1 ]; state_i = COUNT; break;
		case "_SQL2_COUNT":          s   =    ""+sql_record_cnt_ix[ 2 ]; state_i = COUNT; break;
		case "_SQL2_COLUMN":         s   =    ""+sql_column_cnt_ix[ 2 ]; state_i = COUNT; break;
		// _START is the value of element 0 of data_a, which is not a column.
		case "_START":               s   =    ( ( ii_data_l )z_n.get_n( data_a , 0 ) ).data_s; state_i = STRING;break; // _START
		case "_STRING_0_9":          s   =    "0123456789";         state_i = STRING;break;
		case "_STRING_A_Z":          s   =    "ABCDEFGHIJKLMNOPQRSTUVWXYZ"; state_i = STRING;break;
		case "_SUBSTR":              s   =    z_mt_n.db_n.substr_s; state_i = STRING;  break;
		case "_SYSTEM":              s   =    z_n.system_s; state_i = STRING;  break;
		case "_SYSTEM_L":            s   =    z_n.to_lower_s(z_n.system_s); state_i = STRING;  break;
		case "_SYSTEM_NAME":         s   =    z_n.system_name_s; state_i = STRING;  break;
		// The table alias goes through edit_b before use. An empty alias is an error, and _TABLE
		// below follows the same rule.
		case "_T":                   if ( z_n.equal_b(table_alias_s,"") ) return set_data_err_b(s_si); z_mt_n.edit_b( work_n , table_alias_s ); s = work_n.s; state_i = STRING;break;
		case "_TT":                  s   =    "~~"; state_i = STRING;break;
		case "_TABLE":               if ( z_n.equal_b(table_s,"") ) return set_data_err_b(s_si); z_mt_n.edit_b( work_n , table_s ); s = work_n.s; state_i = STRING;break;
		case "_TIMEOUT_CONNECT":     s   =    ""+z_n.timeout_connect; state_i = COUNT; break; // DB接続のタイムアウト時間
		case "_TIMEOUT_SQL":         s   =    ""+z_n.timeout_sql;     state_i = COUNT; break; // SQLのタイムアウト時間
		case "_TMP":                 s   =    ""+z_n.get_tmp_path_s(); state_i = STRING;  break;
		// _TODAY and _TODAY_TIME come from the SQL side. The _CLIENT forms take the first 8 or 17
		// characters of the local time, formatted by date_time_s.
		case "_TODAY":               s   =    z_mt_n.sql_n.sql_date_s(); state_i = STRING;  break;
		case "_TODAY_CLIENT":        s   =    z_n.substring_s( z_n.date_time_s(z_n.date_time_now_s(),0) , 0 , 8 ); state_i = STRING;  break;
		case "_TODAY_TIME":          s   =    z_mt_n.sql_n.sql_time_s(); state_i = STRING;  break;
		case "_TODAY_TIME_CLIENT":   s   =    z_n.substring_s( z_n.date_time_s(z_n.date_time_now_s(),0) , 0 , 17 ); state_i = STRING;  break;
		case "_TRIM":                s   =    z_n.trim_trim_s;                       state_i = STRING;  break;
		case "_UPPER":               s   =    upper_s;                         state_i = STRING;  break;
		case "_USER":                s   =    z_n.user_name_s(); state_i = STRING;  break;
		case "_USER_DOMAIN":         s   =    System.Environment.UserDomainName; state_i = STRING;  break;
		case "_UTF8_GET":            s   =    ""+z_n.to_string_s(z_mt_n.db_n.utf8_get); state_i = COUNT;  break;
		case "_UTF8_SET":            s   =    ""+z_n.to_string_s(z_mt_n.db_n.utf8_set); state_i = COUNT;  break;
		case "_VERSION1":            s   =    ""+ii_version_l.VERSION1; state_i = COUNT;  break;
		case "_VERSION2":            s   =    ""+ii_version_l.VERSION2; state_i = COUNT;  break;
		// These names add the current input/output letter. With permission ABCD, real_test REAL
		// and inp_out INP, _WX gives "WX_ABCD_R_I".
		case "_W":case "_WW":case "_WX":  s   =    _pmx_s(name_s,z_n.real_test_s,z_n.inp_out_s,job_permission_s); state_i = STRING;  break;
		// The input/output letter comes from index 3 of the name, so _W_OUT gives "W_ABCD_R_O"
		// with permission ABCD and real_test REAL.
		case "_W_I":case "_W_INP":case "_W_O":case "_W_OUT":  s   =    _pmx_s(name_s,z_n.real_test_s,z_n.substring_s(name_s,3,1),job_permission_s); state_i = STRING;  break;
		// The real/test word is taken from index 3 for 4 characters, REAL or TEST.
		case "_W_REAL":case "_W_TEST":    s   =    _pmx_s(name_s,z_n.substring_s(name_s,3,4),z_n.inp_out_s,job_permission_s);  state_i = STRING;  break;
		case "_W_REAL_I":case "_W_REAL_INP":case "_W_REAL_O":case "_W_REAL_OUT":case "_W_TEST_I":case "_W_TEST_INP":case "_W_TEST_O":case "_W_TEST_OUT":
                // In _W_TEST_INP, "TEST" sits at index 3 to 6, the '_' at 7 and the input/output
                // letter at 8.
                s   =    _pmx_s(name_s,z_n.substring_s(name_s,3,4),z_n.substring_s(name_s,8,1),job_permission_s);  state_i = STRING;  break;
		// The two-letter kind moves the positions by one, so the input/output letter is at index
		// 4.
		case "_WW_I":case "_WW_INP":case "_WW_O":case "_WW_OUT": s   =    _pmx_s(name_s,z_n.real_test_s,z_n.substring_s(name_s,4,1),job_permission_s);  state_i = STRING;  break;
		case "_WW_REAL":case "_WW_TEST":  s   =    _pmx_s(name_s,z_n.substring_s(name_s,4,4),z_n.inp_out_s,job_permission_s);  state_i = STRING;  break;
       	case "_WW_REAL_I":case "_WW_REAL_INP":case "_WW_REAL_O":case "_WW_REAL_OUT":case "_WW_TEST_I":case "_WW_TEST_INP":case "_WW_TEST_O":case "_WW_TEST_OUT":
                // In _WW_REAL_OUT, "REAL" sits at index 4 to 7 and 'O' at index 9.
                s   =    _pmx_s(name_s,z_n.substring_s(name_s,4,4),z_n.substring_s(name_s,9,1),job_permission_s);  state_i = STRING;  break;
		// The current joiner is returned and then switched to AND. After _WHERE## the first
		// _WHERE_AND gives WHERE and every later one gives AND.
		case "_WHERE_AND":           s   =    where_and_s;                     where_and_s = "AND"; state_i = STRING;  break;
		case "_WINDOW":              s   =    z_mt_n.window_s; state_i = STRING;  break;
		case "_WMI":                 s   =    wmi_s;           state_i = STRING;  break;
		// _WORK is the permission, "__", the first input/output letter, "M", the computer text and
		// the window text.
		case "_WORK":                s   =    ""+job_permission_s+"__"+z_n.substring_s(z_n.inp_out_s,0,1)+"M"+z_n.computer_s+z_mt_n.window_s; state_i = STRING;  break;
		// _pmx_s with kind _WP adds the input/output letter, giving for example "WP_ABCD_R_I", and
		// then "M", the computer text and the window text are appended.
		case "_WORK_TABLE":          s   =    _pmx_s("_WP",z_n.real_test_s,z_n.inp_out_s,job_permission_s)+"M"+z_n.computer_s+z_mt_n.window_s; state_i = STRING;  break;
		case "_X":                   s   =    z_n.x_s;                state_i = STRING;  break;
		case "_YEN":                 s   =    "\\";                        state_i = STRING;  break;
		case "_Z_ALL_NAME":          s   =    z_mt_n.z_all_name_s("");                       state_i = STRING;  break; // _ZZZZZZ_TABLE_UPDATE_PERSON_B用
		case "_Z_ALL_NAME_VALUE":    s   =    z_mt_n.z_all_name_s("'");                      state_i = STRING;  break; // _ZZZZZZ_TABLE_UPDATE_PERSON_B用
		case "_Z_CREATE":            s   =    z_mt_n.z_create_s();                           state_i = STRING;  break;
		case "_Z_INSERT_NAME":       s   =    z_mt_n.z_insert_name_s();                      state_i = STRING;  break;
		case "_Z_INSERT_VALUE":      s   =    z_mt_n.z_insert_value_s();                     state_i = STRING;  break;
		case "_Z_UPDATE_ADD":        s   =    z_mt_n.z_update_s("ADD"   ,"","");  state_i = STRING;  break;
		case "_Z_UPDATE_CANCEL":     s   =    z_mt_n.z_update_s("CANCEL","","");  state_i = STRING;  break;
		case "_Z_UPDATE_CHANGE":     s   =    z_mt_n.z_update_s("CHANGE","","");  state_i = STRING;  break;
		}                                                  // end    switch       ( name_s )
		// Any switch case that matched has set state_i above NAME, which ends the block. Otherwise
		// state_i is still at or below NAME and the prefix rules below are tried.
		if ( NAME < state_i )                                                           // Data-End
		{ break; } // SET-DATA
		// The comparison form is read from index 1, just after the '_'. Its layout is a kind
		// letter (L, I, E, N or V), an optional R, an optional C, optional operator letters, then
		// '&' and a data name.
		i = 1;                                                                 // Start 2
		if ( 0 < z_n.index(name_s,'&') )                                                 // &[L|I]NV[R]C=
		{ if ( ! ( i < z_n.length(name_s) ) ) return set_data_err_b(s_si);               // 桁処理 文字数
		  if ( z_n.equal_b( z_n.get_c(name_s,i) ,  'L','I','E' ) )    // &LNVRC=
		  { right_name_s = "?"; operator_s = " LIKE "; like_kind_s = "" + z_n.get_c(name_s,i); }  // ?L,?I,?E
		  else if ( 'N' == z_n.get_c(name_s,i) ) { left_i = 1; } // ?N
		  else if ( 'V' == z_n.get_c(name_s,i) ) { right_name_s = "?"; } // ?V
		  else return set_data_err_b(s_si); // 桁処理
		  i++;
		  if ( ! ( i < z_n.length(name_s) ) ) return set_data_err_b(s_si);               // 桁処理 文字数
		  // R cannot be combined with N, because both set left_i to 1. The combination is rejected
		  // instead of being ignored.
		  if ( 'R' == z_n.get_c(name_s,i) ) { if ( 0 == left_i ) { left_i = 1; i++; } else return set_data_err_b(s_si); } // 桁処理 ?R
		  // C after R overrides left_i, so RC also drops the left column.
		  if ( 'C' == z_n.get_c(name_s,i) ) { left_i = -9;    i++; } // Corr,Ignore
		  // This only fails once i is past the end. i equal to the length is caught by the check
		  // before '&'.
		  if ( i > z_n.length(name_s) ) return set_data_err_b(s_si);               // 桁処理 文字数
		  if ( z_n.equal_b(operator_s,"") ) {                                                     // ""&!xxx=xxx
		       // E gives "=", G gives ">" or with E ">=", L gives "<" or with E "<=" or with G
		       // "<>". Without a letter the operator is empty.
		       if ( 'E' == z_n.get_c(name_s,i) ) { operator_s = "="; i++; }
		  else if ( 'G' == z_n.get_c(name_s,i) ) { operator_s = ">"; i++; if ( i < z_n.length(name_s) ) if ( 'E' == z_n.get_c(name_s,i) ) { operator2_s = "="; i++; } }
		  else if ( 'L' == z_n.get_c(name_s,i) ) { operator_s = "<"; i++; if ( i < z_n.length(name_s) ) if ( 'E' == z_n.get_c(name_s,i) ) { operator2_s = "="; i++; }
		                                      else if ( 'G' == z_n.get_c(name_s,i) ) { operator2_s = ">"; i++; } }
		  } // end_if   ( "" == operator_s )
                  if ( ! ( i < z_n.length(name_s) ) ) return set_data_err_b(s_si);               // 桁処理 文字数
		  // Anything other than '&' after the operator letters is an error.
		  if ( ! ( '&' == z_n.get_c(name_s,i) ) ) return set_data_err_b(s_si);               // 終了 &xxx
		  i++;
		  // Both sides start as the same name after '&', and each side is then changed on its own.
		  string left_s  = z_n.substring_s( name_s , i  );
		  string right_s  = z_n.substring_s( name_s , i  );
		  // With R or N, left_i becomes the index of the last '.'. For example T.COL gives 1, and the
		  // substring from ++left_i (2) is "COL". Without a dot last_index gives -1, so the whole name
		  // is kept.
		  if (1 == left_i ) left_i = z_n.last_index(left_s,'.'); // &RX=.Y
          int    found_i   = 0;
          // The item is looked up in this order: a $ name in the calling programs, then data_a,
          // set_a and work_a. The first hit wins.
          if ( z_n.equal_b(right_name_s,"?") ) { // &Lxx=???
              // left  data  &LABC=DEF
              if ( z_n.starts_with_b(left_s,"$") ) if ( set_old_data_data_b( z_n.substring_s(left_s,1) ) ) { found_i = 1; }
              if ( 0 == found_i) if ( set_data_data_b(left_s,data_a) ) { found_i = 1; }
              if ( 0 == found_i) if ( set_data_data_b(left_s,set_a ) ) { found_i = 1; }
              if ( 0 == found_i) if ( set_data_data_b(left_s,work_a) ) { found_i = 1; }
              if ( 0 == found_i) { return set_data_err_b(s_si); }
          } else {
              // special middle
              right_s = z_mt_n.set_alias_column_name_s( right_s );
          }
          // The right side becomes the found item's value, formatted by sql_data_s with the LIKE
          // kind letter in like_kind_s. The type comes from that item.
          if ( 1 == found_i ) { // Source-Data
                data_n   =    set_data_data_n;
                right_s    =    set_data_data_s;
                type_c_ni.c  =    set_data_type_c; // left  name
                // The formatted value from sql_data_s replaces the plain value taken on the line
                // before.
                right_s = z_mt_n.sql_data_s(data_n,like_kind_s); // &LABC=DEF data
          }
          // Destination
          if ( 0 == left_i ) left_s = z_mt_n.set_alias_column_name_s( left_s );
          // A left_i of -9 (C) drops the left column entirely and leaves only the operator and value.
          // For example _VGE&PRICE gives PRICE>=<value>.
          s   =    ( -9 != left_i ? z_n.substring_s( left_s , 1 <= left_i ? ++left_i : 0 ) : "" ) + operator_s + operator2_s + right_s;
		  // END skips the value stages. The slice and attributes then apply to the whole
		  // comparison, and data_n is the found item or the empty item made at the start.
		  state_i = END;    break;
		} // end-if-Equal-2
		// _A_ plus one letter gives its place in the alphabet. _A_C is 67-65+1 = 3. Any other _A_
		// name is an error.
		if ( z_n.starts_with_b(name_s,"_A_") )                                              // A-Z
		{ s = ""; if ( 4 == z_n.length(name_s) ) if ( 'A' <= z_n.get_c(name_s,3) && 'Z' >= z_n.get_c(name_s,3) ) { s = ""+( z_n.get_c(name_s,3) - 65 + 1 ); state_i = COUNT; break; }
		  return set_data_err_b(s_si); } // end_if   ( A_X )
		// _A plus a number 1 to 26 gives a column letter. _A3 is 65+3-1 = 67, which is 'C'. _A
		// itself is handled by the switch, and _A_ names never get this far.
		if ( z_n.starts_with_b(name_s,"_A")   && 2 <  z_n.length(name_s) ) // COLUMN "A-Z"
		{ s = ""; i =    z_n.to_int( z_n.substring_s(name_s,2) ,'-',0,1); if ( z_n.length(name_s) > 2 && z_n.return_b ) if ( 0 < i && 27 > i ) { s = ""+( ( char )( 65 + i - 1 ) ); state_i = STRING; break; } return set_data_err_b(s_si); }
		// _SELECT## and _SELECT$$ give a placeholder select of one blank.
		if ( z_n.starts_with_b(name_s,"_SELECT") )                                                    // _SELECT2=SET-DATA
		{ if ( z_n.equal_b(name_s,"_SELECT##","_SELECT$$")  ) { s = "SELECT ' '"; state_i = STRING; break; }    // _SELECT##
		  // The number must name an existing column from 1 up. A number out of range sets a data
		  // count error.
		  i =    z_n.to_int( z_n.substring_s(name_s,7) ,'-',0,1); if ( z_n.length(name_s) > 7 && z_n.return_b ) { if ( 1 > i || z_n.count(data_a) <= i ) { z_n.err_s= "data count[" + i + "]"; return false; } } else return set_data_err_b(s_si);
		  // Without select_s the aliased column name is used. Otherwise the trimmed select_s is
		  // passed through edit_s.
		  if ( z_n.equal_b(z_n.trim_s( ( ( ii_data_l )z_n.get_n( data_a , i ) ).select_s ),"") ) s = z_mt_n.set_alias_column_name_s( ( ( ii_data_l )z_n.get_n( data_a , i ) ).name_s );
		  else s = z_mt_n.edit_s( z_n.trim_s( ( ( ii_data_l )z_n.get_n( data_a , i ) ).select_s ) );
		  // Only _SELECT1 opens the list, with "SELECT " and the edited sql_select_s. Every other
		  // number adds ",column", so the columns join into one select list.
		  s = ( z_n.equal_b(name_s,"_SELECT1")
            ? "SELECT " + ( z_n.equal_b(sql_select_s,"") ? "" : z_mt_n.edit_s(sql_select_s) + " " )
            : "," ) + s;
          state_i = STRING;
                    break;
                } // _SELECT1-data.select
                // edit_n receives edited text for the _TEXT, _FROM and _LEFT rules.
                ii_zz_l edit_n = new ii_zz_l();
		// _TEXT1 to _TEXT6 give the edited text_sx entry. Index 0 and numbers over 6 are errors.
		if ( z_n.starts_with_b(name_s,"_TEXT") )             // IM-AP定義 接頭語+1文字 S
		{ s = ""; i = z_n.to_int(z_n.substring_s(name_s,5),'-',0,1); if ( z_n.length(name_s) > 5 && z_n.return_b ) if ( 0 < i && 7 > i ) { z_mt_n.edit_b( edit_n , text_sx[i] ); s = edit_n.s; state_i = STRING; break; } return set_data_err_b(s_si); }
		// _EXE_PARAMETERn reads parameter_sx from 1 up. A bad or out-of-range number gives empty
		// text instead of an error.
		if ( z_n.starts_with_b(name_s,"_EXE_PARAMETER") )   // IM-AP定義 接頭語+1文字 S
		{ s = ""; i = z_n.to_int(z_n.substring_s(name_s,14),'-',0,1);if ( z_n.return_b ) if ( 0 < i && null != z_n.parameter_sx && ( i - 1 ) < z_n.count(z_n.parameter_sx) ) s = z_n.parameter_sx[i - 1];                           state_i = STRING;  break; }
		// This test comes before the _ORDER rule because _ORDER_BY also starts with _ORDER. For
		// example _ORDER_BY1 gives "ORDER BY 1" and _ORDER_BY2 gives ",2".
		if ( z_n.starts_with_b(name_s,"_ORDER_BY") )                                                // _ORDER_BY1=_ORDER_BY,_ORDER_BYXX
		{ s   =   z_n.equal_b(name_s,"_ORDER_BY1") ? "ORDER BY 1" : z_n.equal_b(name_s,"_ORDER_BY##","_ORDER_BY$$") ? " " : ","+z_n.substring_s( name_s , 9 ); state_i = STRING;  break; }
		if ( z_n.starts_with_b(name_s,"_ORDER") )                                                    // _ORDER1-data.result
		{ if ( z_n.equal_b(name_s,"_ORDER##","_ORDER$$") ) { s = " "; order_by_s = "ORDER BY "; state_i = STRING; break; } // _ORDER##
		  // When the text after _ORDER is not a number, this rule is skipped and the later rules
		  // are tried.
		  i =    z_n.to_int( z_n.substring_s(name_s,6) ,'-',0,1); if ( z_n.length(name_s) > 6 && z_n.return_b )
		  { if ( 1 == i ) order_by_s = "ORDER BY ";
			 string desc_s = "";
		    // A column whose mark3_s is C is left out, and the prefix stays for the next column. D
		    // adds DESC.
		    if ( z_n.count(data_a) > i ) { if ( z_n.equal_b(( ( ii_data_l )z_n.get_n( data_a , i ) ).mark3_s,"C") ) { s = ""; state_i = STRING; break; } if ( z_n.equal_b(( ( ii_data_l )z_n.get_n( data_a , i ) ).mark3_s,"D") ) desc_s = " DESC"; }
		    // The column number is emitted, not its name. _ORDER1, then _ORDER2 with mark3 D,
		    // gives "ORDER BY 1" then ",2 DESC".
		    s = order_by_s + z_n.substring_s( name_s , 6 ) + desc_s; order_by_s = ",";
		    state_i = STRING;
		    break; }
		} // end_if   ( _ORDER1 )
		// This follows the same pattern as _ORDER, with its own prefix held in group_by_s.
		if ( z_n.starts_with_b(name_s,"_GROUP") )                                                // _GROUP1-data.mark4
		{ if ( z_n.equal_b(name_s,"_GROUP##","_GROUP$$") ) { s = " "; group_by_s = "GROUP BY "; state_i = STRING; break; } // _GROUP##
		  i =    z_n.to_int( z_n.substring_s(name_s,6) ,'-',0,1); if ( z_n.length(name_s) > 6 && z_n.return_b )
		  { if ( 1 == i ) group_by_s = "GROUP BY ";
		    // Only columns whose mark4_s is "G" take part in GROUP BY. The others, and a number past
		    // the columns, give empty text and leave the prefix unchanged. An expression is wrapped
		    // in parentheses.
		    if ( z_n.count(data_a) <= i || ! z_n.equal_b(( ( ii_data_l )z_n.get_n( data_a , i ) ).mark4_s,"G")  ) { s = ""; state_i = STRING; break; }
		    // A plain column is emitted by its raw name_s, without set_alias_column_name_s.
		    if ( z_n.equal_b(z_n.trim_s(( ( ii_data_l )z_n.get_n( data_a , i ) ).select_s),"") ) s = ( ( ii_data_l )z_n.get_n( data_a , i ) ).name_s;
		    else s = "(" + z_mt_n.edit_s( z_n.trim_s(( ( ii_data_l )z_n.get_n( data_a , i ) ).select_s) ) + ")";
		    // Once a column is emitted the prefix becomes ",", so later columns continue the same
		    // GROUP BY.
		    s = group_by_s + s; group_by_s = ",";
		    state_i = STRING;
		    break; }
		} // end_if   ( _GROUP1 )
		// _SQL_VALUE_n counts the last SQL's values from 1, row after row. A number below 1 or a
		// bad number is an error.
		if ( z_n.starts_with_b(name_s,"_SQL_VALUE_") )    // IM-AP定義 接頭語+数値 SQLのRetrive及びSet-Data TYP1あり
		{ i = z_n.to_int( z_n.substring_s(name_s,11) ,'-',0,1); if ( z_n.length(name_s) > 11 && z_n.return_b ) { if ( 1 > i ) { z_n.err_s= "_SQL_VALUE_[" + i + "]"; return false; } } else return set_data_err_b(s_si);
		  // A number past the stored values gives empty text instead of an error.
		  if ( z_n.count(sql0_a) < i ) s = ""; else s = ( string )z_n.get_n( sql0_a , --i );
		  // The type comes from the column the value belongs to. With 3 columns, n = 5 gives index
		  // 4, 4 % 3 = 1, and so column 2 of data_a.
		  if ( z_n.count(data_a) > ( i = 1 + ( i % sql_column_cnt_ix[0] ) ) ) type_c_ni.c = z_n.get_c( ( ( ii_data_l )z_n.get_n( data_a , i ) ).type1_s , 0 );
		  state_i = STRING;    break; }
		// Ownership names are told apart by length and by where their '_' characters sit. Each
		// form gives _pmx_s a kind, a real/test word, an input/output word and a permission.
		if ( z_n.starts_with_b(name_s,"_MP_") || // ownership   keyword[PID][+_YYYYMMDD]
		     z_n.starts_with_b(name_s,"_MX_") ||
		     z_n.starts_with_b(name_s,"_WP_") ||
		     z_n.starts_with_b(name_s,"_WX_") )
		{ if ( 8 == z_n.length(name_s) )
		  { s = _pmx_s(name_s,z_n.real_test_s,z_n.inp_out_s,z_n.substring_s(name_s,4,4));  state_i = STRING; break; }
		  // A length of 13 with '_' at 8, as in _MP_REAL_ABCD, takes the real/test word from index
		  // 4 and the permission from index 9.
		  if ( 13 == z_n.length(name_s) && '_' == z_n.get_c(name_s,8) )
		  { s = _pmx_s(name_s,z_n.substring_s(name_s,4,4),z_n.inp_out_s,z_n.substring_s(name_s,9,4));  state_i = STRING; break; }
		  // M kinds accept only the two forms above. The remaining forms carry an input/output
		  // part.
		  if ( 'M' == z_n.get_c(name_s,1) ) return set_data_err_b(s_si);
		  // _WP_I_ABCD takes its input/output letter from index 4 and its permission from index 6.
		  if ( 10 == z_n.length(name_s) && '_' == z_n.get_c(name_s,5) )
		  { s = _pmx_s(name_s,z_n.real_test_s,z_n.substring_s(name_s,4,1),z_n.substring_s(name_s,6,4));  state_i = STRING; break; }
		  // _WP_INP_ABCD takes three input/output letters from index 4, but _pmx_s keeps only the
		  // first.
		  if ( 12 == z_n.length(name_s) && '_' == z_n.get_c(name_s,7) )
		  { s = _pmx_s(name_s,z_n.real_test_s,z_n.substring_s(name_s,4,3),z_n.substring_s(name_s,8,4));  state_i = STRING; break; }
		  // _WP_REAL_I_ABCD gives the real/test word at index 4, the input/output letter at 9 and
		  // the permission at 11.
		  if ( 15 == z_n.length(name_s) && '_' == z_n.get_c(name_s,8) && '_' == z_n.get_c(name_s,10) )
		  { s = _pmx_s(name_s,z_n.substring_s(name_s,4,4),z_n.substring_s(name_s,9,1),z_n.substring_s(name_s,11,4));  state_i = STRING; break; }
		  // _WP_REAL_INP_ABCD gives the input/output word at index 9 to 11 and the permission at
		  // 13.
		  if ( 17 == z_n.length(name_s) && '_' == z_n.get_c(name_s,8) && '_' == z_n.get_c(name_s,12) )
		  { s = _pmx_s(name_s,z_n.substring_s(name_s,4,4),z_n.substring_s(name_s,9,3),z_n.substring_s(name_s,13,4));  state_i = STRING; break; }
		  return set_data_err_b(s_si); }
		// The first member of a union series gives nothing and every later one gives the joiner.
		// This test must come before _UNION, which is a prefix of it.
		if ( z_n.starts_with_b(name_s,"_UNION_ALL") )                               // _UNION_ALL
		{ if ( z_n.equal_b(name_s,"_UNION_ALL1","_UNION_ALL##","_UNION_ALL$$") ) s = ""; else s = "UNION ALL";                     state_i = STRING; break; } // _UNION_ALL
		if ( z_n.starts_with_b(name_s,"_UNION") )                                   // _UNION
		{ if ( z_n.equal_b(name_s,"_UNION1","_UNION##","_UNION$$") ) s = "";  else s = "UNION";                                    state_i = STRING; break; } // _UNION
		// The exact _FROM names (_FROM_COUNT, _FROM_DUAL, _FROM_WORK, _FROM) are already taken by
		// the switch, so only numbered and ## forms are left here.
		if ( z_n.starts_with_b(name_s,"_FROM") )                                    // _FROM
		{ if ( z_n.equal_b(name_s,"_FROM##","_FROM$$") ) { s = " ";                          state_i = STRING; break; } // _FROM##
		  i =    z_n.to_int( z_n.substring_s(name_s,5) ,'-',0,1);
		  if ( z_n.length(name_s) > 5 && z_n.return_b ) { if ( 1 > i || z_n.count(join_a) < i ) { z_n.err_s= "_FROM" + i + " _FROM_COUNT(" + z_n.count(join_a) + ") OVER"; return false; }
		   // join_a and join_alias_my_a start at 0, so _FROMn reads entry n-1. z_n.x_s is set to
		   // that alias before the join text is edited and stays set afterwards.
		   z_n.x_s = z_mt_n.alias_s(( string )z_n.get_n( join_alias_my_a , i - 1 )); s=( string )z_n.get_n( join_a , i - 1 );  z_mt_n.edit_b( edit_n , s ); s=edit_n.s;      state_i = STRING; break; }
		} // end_if   ( _FROM1 )
		if ( z_n.starts_with_b(name_s,"_WHERE") )                                   // _WHERE[1-set_count id=1 _WHERE##]
		{ if ( z_n.equal_b(name_s,"_WHERE##","_WHERE$$") ) { s = " ";  where_and_s = "WHERE"; state_i = STRING; break; } // __WHERE##
		  i =    z_n.to_int( z_n.substring_s(name_s,6) ,'-',0,1);
		  // n must be a set item from 1 up. The upper bound uses the list size, so the start item
		  // is not counted.
		  if ( z_n.length(name_s) > 6 && z_n.return_b ) { if ( 1 > i || z_n.count(set_a) <= i ) { z_n.err_s= "_WHERE" + i + " _SET_COUNT(" + (z_n.count(set_a) - 1) + ") OVER"; return false; }
		   if ( 1 == i ) where_and_s = "WHERE";
		   // A set item without a condition gives empty text and leaves the joiner unchanged, so
		   // the first real condition still gets WHERE.
		   if ( z_n.equal_b(z_n.trim_s(( ( ii_data_l )z_n.get_n( set_a , i ) ).where_s),"") ) s = "";   // Data_NAME
		   else { s = " " + where_and_s + ( z_n.equal_b(where_and_s,"AND") ? "  " : "" ) + "(" + z_n.trim_s(( ( ii_data_l )z_n.get_n( set_a , i ) ).where_s) + ")"; where_and_s = "AND"; }
		   state_i = STRING; break; }
		} // end_if   ( _WHERE1 )
		if ( z_n.starts_with_b(name_s,"_LEFT") )                                    // _LEFT
		{ if ( z_n.equal_b(name_s,"_LEFT##","_LEFT$$") ) { s = " "; state_i = STRING; break; } // __LEFT##
		  i =    z_n.to_int( z_n.substring_s(name_s,5) ,'-',0,1);
		  // n must name an existing data item from 1 up.
		  if ( z_n.length(name_s) > 5 && z_n.return_b ) { if ( 1 > i || z_n.count(data_a) <= i ) { z_n.err_s= "_LEFT" + i + " _DATA_COUNT(" + (z_n.count(data_a) - 1) + ") OVER"; return false; }
		   ii_zz_l blank_n = new ii_zz_l(); ii_zz_l expression_n = new ii_zz_l(); ii_zz_l own_table_n = new ii_zz_l(); ii_zz_l dictionary_n = new ii_zz_l();
		   // alias_s returns the alias into z_n.x_s and fills four flags about the item. The flags
		   // decide below whether a join is written.
		   z_n.x_s   = z_mt_n.alias_s(blank_n,expression_n,own_table_n,dictionary_n,( ii_data_l )z_n.get_n( data_a , i ));
                   // A join is emitted only when alias_s reports dictionary_n nonzero and blank_n,
                   // expression_n and own_table_n zero. It also needs a SECTION2 or LISTBOX2
                   // dictionary check. Otherwise the text is empty, though z_n.x_s has already
                   // been updated.
                   if ( 0 != own_table_n.i || 0 == dictionary_n.i || 0 != expression_n.i || 0 != blank_n.i ) {  s = ""; state_i = STRING;  break; }
                   if ( ! ( z_n.starts_with_b(( ( ii_data_l )z_n.get_n( data_a , i ) ).dictionary_check_s,"SECTION2") || z_n.starts_with_b(( ( ii_data_l )z_n.get_n( data_a , i ) ).dictionary_check_s,"LISTBOX2") ) )
		   { s = ""; state_i = STRING; break; }
		   // The text is "LEFT OUTER JOIN", the dictionary table, the ?_X? mark and a new line,
		   // then ON with the item's aliased column equal to ?_X? and its dictionary_left_s,
		   // passed through edit_b next.
		   s = "LEFT OUTER JOIN " + ( ( ii_data_l )z_n.get_n( data_a , i ) ).dictionary_table_s + " ?_X?"+z_n.new_line_s()+" ON  "
		      +z_mt_n.set_alias_s(z_n.trim_s(( ( ii_data_l )z_n.get_n( data_a , i ) ).name_s))+"."+z_n.dot_string_s(( ( ii_data_l )z_n.get_n( data_a , i ) ).name_s)+"=?_X?."
		      +( ( ii_data_l )z_n.get_n( data_a , i ) ).dictionary_left_s; // _LEFT1-data.dictionary_table
		   z_mt_n.edit_b( edit_n , s ); s=edit_n.s;      state_i = STRING; break; }
		} // end_if   ( _LEFT1 )
		// Any remaining underscore name with a number, such as _3, gives the aliased column name
		// of that data item. Other names fall out of this block, miss the ^ @ & $ # ! rules and
		// end as a plain lookup in data_a, set_a and work_a.
		i = z_n.to_int( z_n.substring_s(name_s,1) ,'-',0,1);
		if ( z_n.length(name_s) > 1 && z_n.return_b ) { if ( 1 > i || z_n.count(data_a) <= i ) { z_n.err_s= "data count[" + i + "]"; return false; }
		s = z_mt_n.set_alias_column_name_s(( ( ii_data_l )z_n.get_n( data_a , i ) ).name_s); state_i = STRING; break; } // _1-data.member
		} // end_if   ( _ )
		// i is reset so that the find_name_b searches below start from the first element.
		i = 0;
		// A one-character name skips every prefix rule and goes straight to the set-data lookup.
		if ( z_n.length(name_s) < 2 ) { state_i = SET_DATA; break; } // Set-Equal.
		int     link_i =    0;                                                              // Work
		// @...    &... #...       
		// @$...   &$...           #$...   file_job
		// @$$$$XX  Job
		// @$_YYYYMMDD            time_job
		// @$_YYYYMMDD$Z
		// @$*_YYYYMMDD T
		// @$**$_YYYYMMDD$
		// @$**$_YYYYMMDD$$
		// ^VALUE
		if ( z_n.starts_with_b(name_s,"^") ) { // File-Name
		   // ^ is turned into an @ZZZZZZ_LINK_ lookup. With real_test REAL, ^ABC gives
		   // @ZZZZZZ_LINK_ABC_R_ followed by the job permission, and ^ABC_XY gives
		   // @ZZZZZZ_LINK_ABC_R_XY. A '_' at index 1 or at the end falls back to the job
		   // permission.
		   link_i = 1; // Analysis-Result
		   int separator_i  = z_n.index(name_s,'_'); if ( 2 > separator_i || separator_i + 1 == z_n.length( name_s ) ) 
		       { name_s = "@ZZZZZZ_LINK_" + z_n.substring_s(name_s,1) + "_" + z_n.substring_s(z_n.real_test_s,0,1) + '_' + job_permission_s; }
		   else { name_s = "@ZZZZZZ_LINK_" + z_n.substring_s(name_s,1,(separator_i - 1)) + "_" + z_n.substring_s(z_n.real_test_s,0,1) + '_' + z_n.substring_s(name_s,(separator_i + 1)); }
		} // end_if   ( ^ [_org] )
		if ( z_n.starts_with_b(name_s,"@") )                                                    // @
		{ if ( 'F' == z_mt_n.program_c ) { z_n.err_s = "FILE JOB Data name \"" + s_si + "\" is not right(@...)"; return false; }
		  // The name without '@' is searched in z_n.fix_a. i and data_n take the position and item
		  // found.
		  find_name_i =    i; bool found_b = find_name_b( z_n.substring_s(name_s,1) ,z_n.fix_a ); i = find_name_i; data_n = find_name_data_n;
		  if ( found_b ) {
		  // For a ^ name the found item's value is wrapped as "I_", then the system, "_", then the
		  // value. A plain @ item goes to the DATA stage.
		  if ( 1 == link_i ) { s = "I"+"_"+z_n.system_s+"_"+data_n.data_s;  state_i = STRING; break; } state_i = DATA; break; } // @$_YYYYMMDD -> A[n] -> IXXX_review_YYYYMMDD
		  // When the control slot at C_ERROR is nonzero, a missing @ name gives empty text instead
		  // of an error.
		  if ( 0 != CONTROL_IX[C_ERROR] ) { s = "";  state_i = STRING; break; }
		  return set_data_err_b(s_si); } // @XXX
		if ( z_n.starts_with_b(name_s,"&") )                                                    // &  _LEFT
		{ find_name_i =    i;  bool found_b = find_name_b( ( z_n.starts_with_b(name_s,"&.") ? "&" + table_alias_s + z_n.substring_s(name_s,1) : name_s ) ,table_a ); i = find_name_i; data_n = find_name_data_n;
		  if ( found_b ) { state_i = DATA; break; }
		  return set_data_err_b(s_si); } // &XXX
		if ( z_n.starts_with_b(name_s,"$") )                                                    // $
		{ if ( 'T' == z_mt_n.program_c ) { z_n.err_s = "TIME Data name \"" + s_si + "\" is not right($...)"; return false; }
		  // The value and type are copied before the result is tested. A failed lookup is either
		  // overwritten below or ends in an error.
		  bool found_b = set_old_data_data_b( z_n.substring_s(name_s,1) ); s = set_data_data_s; type_c_ni.c = set_data_type_c;
		  if ( found_b ) { state_i = STRING; break; }
		  // These three names read the nearest calling program whose program_s is not NOT. Each
		  // break inside the for leaves only that loop, and the break after it leaves the rule
		  // block.
		  if ( z_n.equal_b(name_s,"$_SQL_COUNT","$_SQL_COLUMN") || z_n.starts_with_b(name_s,"$_SQL_VALUE_") )
		  { s = ""; for ( int caller_i = z_n.count(z_mt_n.program_list_n.a) - 2; 0 <= caller_i; caller_i-- ) { ii_program_l caller_n = ( ii_program_l )z_n.get_n( z_mt_n.program_list_n.a , caller_i ); if ( z_n.equal_b( caller_n.program_s ,"NOT") ) continue;
		      if ( z_n.starts_with_b(name_s,"$_SQL_VALUE_") )
		      { i = z_n.to_int( z_n.substring_s(name_s,12) ,'-',0,1); if ( z_n.length(name_s) > 12 && z_n.return_b ) { if ( 1 > i ) return set_data_err_b(s_si); } else return set_data_err_b(s_si);
		        // The index and type rule is the same as _SQL_VALUE_ above, applied to the
		        // caller's lists.
		        if ( z_n.count(caller_n.sql0_a) >= i ) s = ( String )( z_n.get_n( caller_n.sql0_a , --i ) );
		        if ( z_n.count(caller_n.data_a)     >  ( i = 1 + ( i % caller_n.sql_column_cnt_ix[0] ) ) ) type_c_ni.c = z_n.get_c( ( ( ii_data_l )z_n.get_n( caller_n.data_a , i ) ).type1_s , 0 );
		        state_i = STRING; break;
		      }
		      if ( z_n.equal_b(name_s,"$_SQL_COUNT")  ) { s = "" + caller_n.sql_record_cnt_ix[0]; state_i = COUNT; break; }
		      if ( z_n.equal_b(name_s,"$_SQL_COLUMN") ) { s = "" + caller_n.sql_column_cnt_ix[0]; state_i = COUNT; break; }
		  } // end_for   ( int caller_i = z_n.count(z_mt_n.program_list_n.a) - 2; 0 <= caller_i; caller_i-- )
		  // When no caller is found, or a _SQL_VALUE_ is past the end, the result is empty text.
		  if ( COUNT != state_i ) state_i = STRING; break; } // $_SQL_COUNT,$_SQL_COLUMN,SQL_VALUE_n
		  return set_data_err_b(s_si); } // $XXX
		if ( z_n.starts_with_b(name_s,"#") )                                                    // #
		{ if ( 'T' == z_mt_n.program_c && 0 == z_n.sw_cgi ) { z_n.err_s = "TIME Data name \"" + s_si + "\" is not right(#...)"; return false; }
		  // # names are searched in z_n.common_a, which is shared across programs.
		  find_name_i =    i; bool found_b = find_name_b( z_n.substring_s(name_s,1) ,z_n.common_a ); i = find_name_i; data_n = find_name_data_n;
		  if ( found_b ) { state_i = DATA; break; }
		  // A missing # name fails only when sw_ii is 1. Otherwise it gives empty text.
		  if ( 1 == sw_ii ) { z_n.err_s = "\"#" + s_si + "\" is not found"; return false; } s = ""; state_i = STRING; break; }
		if ( z_n.starts_with_b(name_s,"!") )                                                    // !
		{ if ( 'T' == z_mt_n.program_c ) { z_n.err_s = "TIME Data name \"" + s_si + "\" is not right(!...)"; return false; }
		  // ! names are refused while the current kind starts with STOP.
		  if ( z_n.starts_with_b(now_kind_s,"STOP") ) { z_n.err_s = "STOP Data name \"" + s_si + "\" is not right(!...)"; return false; }
		  // get_keep loads the edited, ';'-split kept step named after '!' into the shared sql_a
		  // list.
		  get_keep( z_n.substring_s(name_s,1) ); // KEEP-n=SQL or FILE-n=SQL only
		 // The kept text counts only when the split gives exactly two parts and the second is
		 // empty, meaning one statement followed by a single ';'. Every other shape gives empty
		 // text.
		 if ( 2 == z_n.count(z_mt_n.sql_n.sql_a) &&  z_n.equal_b( ( String )( z_n.get_n( z_mt_n.sql_n.sql_a , 1 ) ) , "" ) )
		  s = ( String )( z_n.get_n( z_mt_n.sql_n.sql_a , 0 ) ); else s = ""; state_i = STRING; break; } // !SQL   // 文字列
		// Reaching this break with state_i 0 or NAME means no rule claimed the name, so it falls
		// into the set-data lookup below.
		break; } // end_while (true)
		// name_s here is upper-cased and trimmed, with any bracket part and @ suffix removed. The
		// first match in data_a, set_a or work_a wins.
		if ( SET_DATA >= state_i ) // Set-Data
		{ if      ( set_data_data_b( name_s ,data_a ) ) { state_i = SET_DATA_DATA; }
		  else if ( set_data_data_b( name_s ,set_a ) )  { state_i = SET_DATA_DATA; }
		  else if ( set_data_data_b( name_s ,work_a ) ) { state_i = SET_DATA_DATA; }
		  else return set_data_err_b(s_si); } // SET-DATA
		// The found item, its value and its type mark are copied from the fields set by
		// set_data_data_b.
		if ( SET_DATA_DATA >= state_i ) { data_n   =    set_data_data_n; s = set_data_data_s; type_c_ni.c  =    set_data_type_c; } // SET-DATA
		
		// Items reached through DATA (_DATA, @, &, #) give their own value, with a blank type when
		// type1_s is empty.
		if ( DATA >= state_i ) { s = data_n.data_s; type_c_ni.c  =    1 > z_n.length(data_n.type1_s) ? ' ' : z_n.get_c(data_n.type1_s,0); state_i = END; }
		
		// Every COUNT result ends with type '+', overwriting any type set earlier.
		if ( COUNT >= state_i ) type_c_ni.c = '+';
		
		// Clearing data_n makes the item-only attributes below fail for system values and
		// literals.
		if ( STRING >= state_i ) { data_n = null; }
		
		if ( END >= state_i ) {
		  // Without [X;Y] the value is taken whole. With it, set_unicode_s cuts it using start
		  // start_n.i, length length_n.i (-1 when not given) and the or flag sw_length_i.
		  if ( -1 == start_n.i ) { s_ni.s = s; } else { s_ni.s = z_n.set_unicode_s( s , start_n.i , length_n.i , sw_length_i ); }
		  // @COUNT, @FORM_LENGTH and @LENGTH measure the sliced result in different units and work
		  // on any value.
		  if ( ! z_n.equal_b(attribute_s,"") )
		  { if ( z_n.equal_b(attribute_s,"@COUNT") ) { s_ni.s = z_n.to_string_s( z_n.unicode_length(s_ni.s) ); type_c_ni.c = '+'; }
		    else if ( z_n.equal_b(attribute_s,"@FORM_LENGTH") ) { s_ni.s = z_n.to_string_s( z_n.form_length(s_ni.s) ); type_c_ni.c = '+'; }
		    else if ( z_n.equal_b(attribute_s,"@LENGTH") ) { s_ni.s = z_n.to_string_s( z_n.length(s_ni.s) ); type_c_ni.c = '+'; }
		    else
		    { if ( null == data_n ) return set_data_err2_b(attribute_s);
		      // Most of these read the item's fields directly and ignore any slice. @LOWER and
		      // @UPPER change the sliced result, and @SPACE keeps the type already set while
		      // turning control characters into spaces.
		      if      ( z_n.equal_b(attribute_s,"@ARG") ) { s_ni.s = z_n.arg_set_s(data_n.data_s); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(attribute_s,"@CODE") ) { s_ni.s = z_n.equal_b(data_n.data_s,"") ? "1" : "" + z_n.kind_code( z_n.get_c(data_n.data_s,0) ); type_c_ni.c = '+'; }
		      else if ( z_n.equal_b(attribute_s,"@CODE39") ) { s_ni.s = z_n.code39_s(data_n.data_s); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(attribute_s,"@DATE_GOOD") ) { s_ni.s = z_n.date_good_s(data_n.data_s,0); type_c_ni.c = ' '; }
              else if ( z_n.equal_b(attribute_s,"@DATETIME") ) { s_ni.s = z_n.date_time_edit_s(data_n.data_s,2); type_c_ni.c = ' '; }
              else if ( z_n.equal_b(attribute_s,"@DATETIME_GOOD") ) { s_ni.s = z_n.date_time_good_s(data_n.data_s); type_c_ni.c = ' '; }
              else if ( z_n.equal_b(attribute_s,"@DIGIT11") ) { s_ni.s = z_n.digit11_s(data_n.data_s); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(attribute_s,"@EDIT_ERROR") ) { z_mt_n.edit_b( s_ni , data_n.data_s ); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(attribute_s,"@FULL_SIZE") ) { s_ni.s = z_n.full_size_s(data_n.data_s); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(attribute_s,"@JAN") ) { s_ni.s = z_n.jan_s(data_n.data_s); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(attribute_s,"@LENGTH0") ) { s_ni.s = z_n.to_string_s(data_n.length0); type_c_ni.c = '+'; }
		      else if ( z_n.equal_b(attribute_s,"@LENGTH1") ) { s_ni.s = z_n.to_string_s(data_n.length1); type_c_ni.c = '+'; }
		      else if ( z_n.equal_b(attribute_s,"@LENGTH2") ) { s_ni.s = z_n.to_string_s(data_n.length2); type_c_ni.c = '+'; }
		      else if ( z_n.equal_b(attribute_s,"@LOWER") ) { s_ni.s = z_n.to_lower_s(s_ni.s); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(attribute_s,"@MARK1") ) { s_ni.s = z_n.to_string_s(data_n.mark1_c); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(attribute_s,"@MARK2") ) { s_ni.s = z_n.to_string_s(data_n.mark2_c); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(attribute_s,"@MARK3") ) { s_ni.s = data_n.mark3_s; type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(attribute_s,"@MARK4") ) { s_ni.s = data_n.mark4_s; type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(attribute_s,"@NEXT") ) { s_ni.s = z_n.next_s(data_n.data_s); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(attribute_s,"@OLD") ) { s_ni.s = data_n.data_save_s; type_c_ni.c = 1 > z_n.length(data_n.type1_s) ? ' ' : z_n.get_c(data_n.type1_s,0); }
		      else if ( z_n.equal_b(attribute_s,"@SELECT") ) { s_ni.s = data_n.select_s; type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(attribute_s,"@SPACE") ) { s_ni.s = ""; for ( i = 0; i < z_n.length(data_n.data_s); i++ ) s_ni.s+=( ' ' > z_n.get_c(data_n.data_s,i) ? ' ' : z_n.get_c(data_n.data_s,i) ); }
		      else if ( z_n.equal_b(attribute_s,"@TRIM") ) { s_ni.s = z_n.trim_s(data_n.data_s); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(attribute_s,"@TITLE") ) { s_ni.s = data_n.title_s; type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(attribute_s,"@TYPE1") ) { s_ni.s = data_n.type1_s; type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(attribute_s,"@TYPE2") ) { s_ni.s = z_n.to_string_s(data_n.type2_c); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(attribute_s,"@UPPER") ) { s_ni.s = z_n.to_upper_s(s_ni.s); type_c_ni.c = ' '; }
		      else if ( z_n.equal_b(attribute_s,"@WHERE") ) { s_ni.s = data_n.where_s; type_c_ni.c = ' '; }
		      else return set_data_err2_b(attribute_s);
		  }} // @.
		} // end-if   ""
		// The normal exit. The result is already in s_ni.s.
		if ( 0 == add_i ) { return true; } // ( 0 == add_i ) != 追加
		// This wraps the result as the input name, " LIKE ", n_s when quoted, then quote, prefix,
		// value, suffix and quote. An empty unquoted value becomes "0".
		s_ni.s =  s_si + add_operator_s + ( z_n.equal_b(add_quote_s,"'") ? z_mt_n.db_n.n_s : "" ) + add_quote_s + add_prefix_s + ( ( z_n.equal_b(add_quote_s,"") && z_n.equal_b(s_ni.s,"") ) ? "0" : "" ) + s_ni.s + add_suffix_s + add_quote_s;  return true;
	} // end   set_data_b(  // data{1}or[data{2}]or[[data{3};][data{4}]] -> data{1}or[/data{2}/]

} // end   ii_program_l
