/*
 * Holds one traced statement as plain settable properties and turns two raw values into display
 * text. The numeric CommandTypeId is shown through CommandType, and the IsParseStatement flag
 * through Parse. The raw properties are marked Browsable(false), so property grids list only the
 * readable forms and the other values. Clone produces an independent copy that also clones every
 * bind.
 */
using System;
 using System.Collections.Generic;
 using System.ComponentModel;
 
 namespace Mouse
 {
   /// <summary>
   /// Serializing an instance also serializes the Binds list, so its element type must support
   /// serialization as well.
   /// </summary>
   [Serializable]
   public class TraceItem : ICloneable
   {
      private int mCursorNum;
      
      /// <summary>
      /// Hidden from property grids, but still stored and copied by Clone.
      /// </summary>
      [Browsable(false)]
      public int CursorNum
      {
         get{return mCursorNum;}
         set{mCursorNum = value;}
      }
      
      private string mSQL;
      
      public string SQL
      {
         get{return mSQL;}
         set{mSQL = value;}
      }
      
      /// <summary>
      /// May be null. Clone keeps null as null and otherwise builds a new list.
      /// </summary>
      private List<TraceBind> mBinds;
      
      public List<TraceBind> Binds
      {
         get{return mBinds;}
         set{mBinds = value;}
      }
      
      private int mUID;
      
      public int UID
      {
         get{return mUID;}
         set{mUID = value;}
      }
      
      private int mLID;
      
      public int LID
      {
         get{return mLID;}
         set{mLID = value;}
      }
      
      private long mTIM;
      
      /// <summary>
      /// Hidden from property grids. The value is a long, unlike the other numeric properties.
      /// </summary>
      [Browsable(false)]
      public long Tim
      {
         get{return mTIM;}
         set{mTIM = value;}
      }
      
      private int mCommandTypeId;
      
      /// <summary>
      /// Raw code, hidden from property grids. Displays read it through CommandType instead.
      /// </summary>
      [Browsable(false)]
      public int CommandTypeId
      {
         get{return mCommandTypeId;}
         set{mCommandTypeId = value;}
      }
      
      /// <summary>
      /// Maps the code to a fixed name. Codes not listed, for example 58, 69, 87 to 90, 124 to 127,
      /// 203, anything above 211, and negative values, fall to the default and come back as their
      /// decimal text. For example, 3 gives "SELECT", 58 gives "58" and -1 gives "-1". The property
      /// has no setter and always reflects the current CommandTypeId.
      /// </summary>
      public string CommandType
      {
         get
         {
            switch (mCommandTypeId)
            {
               // Zero has its own name, so it never reaches the numeric default.
               case 0: return "UNKNOWN";
               case 1: return "CREATE TABLE";
               case 2: return "INSERT";
               case 3: return "SELECT";
               case 4: return "CREATE CLUSTER";
               case 5: return "ALTER CLUSTER";
               case 6: return "UPDATE";
               case 7: return "DELETE";
               case 8: return "DROP CLUSTER";
               case 9: return "CREATE INDEX";
               case 10: return "DROP INDEX";
               case 11: return "ALTER INDEX";
               case 12: return "DROP TABLE";
               case 13: return "CREATE SEQUENCE";
               case 14: return "ALTER SEQUENCE";
               case 15: return "ALTER TABLE";
               case 16: return "DROP SEQUENCE";
               case 17: return "GRANT OBJECT";
               case 18: return "REVOKE OBJECT";
               case 19: return "CREATE SYNONYM";
               case 20: return "DROP SYNONYM";
               case 21: return "CREATE VIEW";
               case 22: return "DROP VIEW";
               case 23: return "VALIDATE INDEX";
               case 24: return "CREATE PROCEDURE";
               case 25: return "ALTER PROCEDURE";
               case 26: return "LOCK";
               case 27: return "NO-OP";
               case 28: return "RENAME";
               case 29: return "COMMENT";
               case 30: return "AUDIT OBJECT";
               case 31: return "NOAUDIT OBJECT";
               case 32: return "CREATE DATABASE LINK";
               case 33: return "DROP DATABASE LINK";
               case 34: return "CREATE DATABASE";
               case 35: return "ALTER DATABASE";
               case 36: return "CREATE ROLLBACK SEG";
               case 37: return "ALTER ROLLBACK SEG";
               case 38: return "DROP ROLLBACK SEG";
               case 39: return "CREATE TABLESPACE";
               case 40: return "ALTER TABLESPACE";
               case 41: return "DROP TABLESPACE";
               case 42: return "ALTER SESSION";
               case 43: return "ALTER USER";
               case 44: return "COMMIT";
               case 45: return "ROLLBACK";
               case 46: return "SAVEPOINT";
               case 47: return "PL/SQL EXECUTE";
               case 48: return "SET TRANSACTION";
               case 49: return "ALTER SYSTEM";
               case 50: return "EXPLAIN";
               case 51: return "CREATE USER";
               case 52: return "CREATE ROLE";
               case 53: return "DROP USER";
               case 54: return "DROP ROLE";
               case 55: return "SET ROLE";
               case 56: return "CREATE SCHEMA";
               case 57: return "CREATE CONTROL FILE";
               case 59: return "CREATE TRIGGER";
               case 60: return "ALTER TRIGGER";
               case 61: return "DROP TRIGGER";
               case 62: return "ANALYZE TABLE";
               case 63: return "ANALYZE INDEX";
               case 64: return "ANALYZE CLUSTER";
               case 65: return "CREATE PROFILE";
               case 66: return "DROP PROFILE";
               case 67: return "ALTER PROFILE";
               case 68: return "DROP PROCEDURE";
               case 70: return "ALTER RESOURCE COST";
               case 71: return "CREATE MATERIALIZED VIEW LOG";
               case 72: return "ALTER MATERIALIZED VIEW LOG";
               case 73: return "DROP MATERIALIZED VIEW LOG";
               case 74: return "CREATE MATERIALIZED VIEW";
               case 75: return "ALTER MATERIALIZED VIEW";
               case 76: return "DROP MATERIALIZED VIEW";
               case 77: return "CREATE TYPE";
               case 78: return "DROP TYPE";
               case 79: return "ALTER ROLE";
               case 80: return "ALTER TYPE";
               case 81: return "CREATE TYPE BODY";
               case 82: return "ALTER TYPE BODY";
               case 83: return "DROP TYPE BODY";
               case 84: return "DROP LIBRARY";
               case 85: return "TRUNCATE TABLE";
               case 86: return "TRUNCATE CLUSTER";
               case 91: return "CREATE FUNCTION";
               case 92: return "ALTER FUNCTION";
               case 93: return "DROP FUNCTION";
               case 94: return "CREATE PACKAGE";
               case 95: return "ALTER PACKAGE";
               case 96: return "DROP PACKAGE";
               case 97: return "CREATE PACKAGE BODY";
               case 98: return "ALTER PACKAGE BODY";
               case 99: return "DROP PACKAGE BODY";
               case 100: return "LOGON";
               case 101: return "LOGOFF";
               case 102: return "LOGOFF BY CLEANUP";
               case 103: return "SESSION REC";
               case 104: return "SYSTEM AUDIT";
               case 105: return "SYSTEM NOAUDIT";
               case 106: return "AUDIT DEFAULT";
               case 107: return "NOAUDIT DEFAULT";
               case 108: return "SYSTEM GRANT";
               case 109: return "SYSTEM REVOKE";
               case 110: return "CREATE PUBLIC SYNONYM";
               case 111: return "DROP PUBLIC SYNONYM";
               case 112: return "CREATE PUBLIC DATABASE LINK";
               case 113: return "DROP PUBLIC DATABASE LINK";
               case 114: return "GRANT ROLE";
               case 115: return "REVOKE ROLE";
               case 116: return "EXECUTE PROCEDURE";
               case 117: return "USER COMMENT";
               case 118: return "ENABLE TRIGGER";
               case 119: return "DISABLE TRIGGER";
               case 120: return "ENABLE ALL TRIGGERS";
               case 121: return "DISABLE ALL TRIGGERS";
               case 122: return "NETWORK ERROR";
               case 123: return "EXECUTE TYPE";
               case 128: return "FLASHBACK";
               case 129: return "CREATE SESSION";
               case 157: return "CREATE DIRECTORY";
               case 158: return "DROP DIRECTORY";
               case 159: return "CREATE LIBRARY";
               case 160: return "CREATE JAVA";
               case 161: return "ALTER JAVA";
               case 162: return "DROP JAVA";
               case 163: return "CREATE OPERATOR";
               case 164: return "CREATE INDEXTYPE";
               case 165: return "DROP INDEXTYPE";
               case 167: return "DROP OPERATOR";
               case 168: return "ASSOCIATE STATISTICS";
               case 169: return "DISASSOCIATE STATISTICS";
               case 170: return "CALL METHOD";
               case 171: return "CREATE SUMMARY";
               case 172: return "ALTER SUMMARY";
               case 173: return "DROP SUMMARY";
               case 174: return "CREATE DIMENSION";
               case 175: return "ALTER DIMENSION";
               case 176: return "DROP DIMENSION";
               case 177: return "CREATE CONTEXT";
               case 178: return "DROP CONTEXT";
               case 179: return "ALTER OUTLINE";
               case 180: return "CREATE OUTLINE";
               case 181: return "DROP OUTLINE";
               case 182: return "UPDATE INDEXES";
               case 183: return "ALTER OPERATOR";
               case 197: return "PURGE USER_RECYCLEBIN";
               case 198: return "PURGE DBA_RECYCLEBIN";
               case 199: return "PURGE TABLESAPCE";
               case 200: return "PURGE TABLE";
               case 201: return "PURGE INDEX";
               case 202: return "UNDROP OBJECT";
               case 204: return "FLASHBACK DATABASE";
               case 205: return "FLASHBACK TABLE";
               case 206: return "CREATE RESTORE POINT";
               case 207: return "DROP RESTORE POINT";
               case 208: return "PROXY AUTHENTICATION ONLY";
               case 209: return "DECLARE REWRITE EQUIVALENCE";
               case 210: return "ALTER REWRITE EQUIVALENCE";
               case 211: return "DROP REWRITE EQUIVALENCE";
               // Keeps unlisted codes visible as numbers rather than hiding them.
               default: return mCommandTypeId.ToString();
            }
         }
      }
      
      private bool mIsParseStatement;
      
      /// <summary>
      /// Hidden from property grids; the Parse property shows its text form.
      /// </summary>
      [Browsable(false)]
      public bool IsParseStatement
      {
         get{return mIsParseStatement;}
         set{mIsParseStatement = value;}
      }
      
      /// <summary>
      /// A new item has the flag false and so shows "EXECUTE" until IsParseStatement is set to
      /// true.
      /// </summary>
      public string Parse
      {
         get
         {
            if (mIsParseStatement)
               return "PARSE";
            else
               return "EXECUTE";
         }
      }
      
      /// <summary>
      /// Stored as given; no unit conversion happens here.
      /// </summary>
      private int mElapsedTime;
      
      public int ElapsedTime
      {
         get{return mElapsedTime;}
         set{mElapsedTime = value;}
      }
      
      /// <summary>
      /// Stored as given, in the same way as ElapsedTime.
      /// </summary>
      private int mWaitTime;
      
      public int WaitTime
      {
         get{return mWaitTime;}
         set{mWaitTime = value;}
      }
      
      #region ICloneable 成员

      /// <summary>
      /// The copy gets a new list built by ConvertAll, so adding to or removing from one item's
      /// Binds does not affect the other. Each element is replaced by the result of its own Clone
      /// cast back to TraceBind; a null element in the list makes that call throw. Strings are
      /// reference-copied, which is fine because they are immutable.
      /// </summary>
      public object Clone()
      {
          return new TraceItem()
          {
              CommandTypeId = CommandTypeId,
              CursorNum = CursorNum,
              IsParseStatement = IsParseStatement,
              LID = LID,
              SQL = SQL,
              Binds = Binds == null ? null : Binds.ConvertAll(bind => (TraceBind)bind.Clone()),
              Tim = Tim,
              UID = UID,
              ElapsedTime = ElapsedTime,
              WaitTime = WaitTime
          };
      }

      #endregion
   }
 }
