// Stands in for IBM's DB2 .NET Framework provider (IBM.Data.DB2): ii_program_l.cs only names the namespace.
namespace IBM.Data.DB2{}
