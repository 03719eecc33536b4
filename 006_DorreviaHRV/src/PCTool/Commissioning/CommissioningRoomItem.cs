/*
 * Holds one room's line in a commissioning report: the room name plus its projected and measured
 * airflow. Both airflows are plain integers, which the PDF creator prints followed by " m³/h".
 */
namespace Dorrevia.HRV.PCTool.Commissioning
{
    public class CommissioningRoomItem
    {
        #region Members
        private string m_room;
        private int m_projectedAirflow;
        private int m_messuredAirflow;
        #endregion
          
        #region Constructors
        /// <summary>
        /// Starts with an empty room name and zero airflows, so a new item prints as a blank room
        /// with 0 values.
        /// </summary>
        public CommissioningRoomItem()
        {
            m_room = string.Empty;
            m_projectedAirflow = 0;
            m_messuredAirflow = 0;
        }

        public CommissioningRoomItem(string room, int projectedAirflow, int messuredAirflow)
        {
            m_room = room;
            m_projectedAirflow = projectedAirflow;
            m_messuredAirflow = messuredAirflow;
        }
        #endregion
        #region Public Properties

        public string Room
        {
            get { return m_room; }
            set { m_room = value; }
        }

        public int ProjectedAirflow
        {
            get { return m_projectedAirflow; }
            set { m_projectedAirflow = value; }
        }

        public int MessuredAirflow
        {
            get { return m_messuredAirflow; }
            set { m_messuredAirflow = value; }
        }

        #endregion
    }
}
