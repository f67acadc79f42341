using System;


namespace Galtarix.Eclipse.JobsManagement
{
    /// <summary>
    /// Represents a suggested value.
    /// </summary>
    public class SuggestedValue : MarshalByRefObject, Galtarix.EclipseModule.SuggestedValue
    {
        /// <summary>
        /// 1-based position within the owning SuggestedValues; that collection rewrites it after
        /// removals so numbers stay contiguous.
        /// </summary>
        private int m_OrderNumber;
        private string m_Value;

        /// <summary>
        /// Constructs suggested value.
        /// </summary>
        /// <param name="orderNumber">Order number of the suggested value.</param>
        /// <param name="value">Suggested value.</param>
        public SuggestedValue( int orderNumber, string value )
        {
            m_OrderNumber = orderNumber;
            m_Value = value;
        }

        /// <summary>
        /// Gets the order number.
        /// </summary>
        public int OrderNumber
        {
            get
            {
                return m_OrderNumber;
            }
            // Internal so only the owning collection can renumber; scripts can read it but not
            // change it.
            internal set
            {
                m_OrderNumber = value;
            }
        }

        /// <summary>
        /// Gets/Sets the suggested value.
        /// </summary>
        public string Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }

        /// <summary>
        /// Initializes a lifetime service object to control the lifetime policy for this instance.
        /// </summary>
        /// <returns></returns>
        public override object InitializeLifetimeService()
        {
            // Returning null gives the remoted object an unlimited lease, so script references do
            // not expire while the object is held.
            return null;
        }
    }
}
