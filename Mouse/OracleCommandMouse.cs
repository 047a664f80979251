 /*
  * Adds to the Devart OracleCommand a settable ExecuteAsScript flag, which this class only stores
  * and never reads.
  */
 using System.Data.Common;
 using Devart.Data.Oracle;
 
 namespace Mouse
 {
   public class OracleCommandMouse : OracleCommand
   {
      private bool mExecuteAsScript;
      
      public OracleCommandMouse(string command) : base(command) {}
      
      public bool ExecuteAsScript
      {
         get{return mExecuteAsScript;}
         set{mExecuteAsScript = value;}
      }
   }
 }
