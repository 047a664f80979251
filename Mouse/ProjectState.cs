using System;
using System.Xml.Serialization;

namespace Mouse
{
    /// <summary>
    /// The ProjectState object.
    /// </summary>
    [Serializable]
    public class ProjectState
    {
        #region " variables "
        private int m_Param_Num;
        private string m_Param_1;
        private int m_Param_2;
        private DateTime m_Param_3;
        /// <summary>
        /// Neither constructor sets this; it stays null until ParaName is assigned.
        /// </summary>
        private string m_ParaName;

        #endregion " variables "

        #region " constructors "
        /// <summary>
        /// The constructor for the ProjectState object.
        /// This constructor will assign values the each of the properties.
        /// </summary>
        /// <param name="param_num"></param>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <param name="param3"></param>
        public ProjectState(int param_num, string param1, int param2, DateTime param3)
        {
            m_Param_Num = param_num;
            m_Param_1 = param1;
            m_Param_2 = param2;
            m_Param_3 = param3;
        }



        /// <summary>
        /// The Constructor for the ProjectState object.
        /// This constructor will not assign values, but an XmlSerializer will
        /// call the default constructor.  Therefore, it is necessary to include this constructor.
        /// </summary>
        public ProjectState()
        {
        }

        #endregion " constructors "

        /// <summary>
        /// XmlSerializer writes and reads only public properties that have both a getter and a
        /// setter, so removing a setter drops that value from the XML.
        /// </summary>
        public string ParaName
        {
            get { return m_ParaName; }
            set { m_ParaName = value; }
        }

        public int Param_Num
        {
            get { return m_Param_Num; }
            set { m_Param_Num = value; }
        }

        public string Param_1
        {
            get { return m_Param_1; }
            set { m_Param_1 = value; }
        }

        public int Param_2
        {
            get { return m_Param_2; }
            set { m_Param_2 = value; }
        }

        /// <summary>
        /// Stays DateTime.MinValue when the parameterless constructor is used and no value is
        /// assigned afterward.
        /// </summary>
        public DateTime Param_3
        {
            get { return m_Param_3; }
            set { m_Param_3 = value; }
        }
    }


}
