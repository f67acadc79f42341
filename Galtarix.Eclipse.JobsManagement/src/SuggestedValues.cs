using System;
using System.Collections.Generic;
using System.Collections;

namespace Galtarix.Eclipse.JobsManagement
{
    /// <summary>
    /// Ordered, script-facing list; OrderNumber N always corresponds to list index N-1 once
    /// renumbering has run.
    /// </summary>
    public class SuggestedValues : MarshalByRefObject, Galtarix.EclipseModule.SuggestedValues, IEnumerable
    {
        #region SuggestedValues Members
        List<SuggestedValue> m_SuggestedValues = new List<SuggestedValue>();

        /// <summary>
        /// Gets the number of suggested values in the collection.
        /// </summary>
        public int Count
        {
            get { return m_SuggestedValues.Count; }
        }

        /// <summary>
        /// Gets a suggested value in the collection.
        /// </summary>
        /// <param name="vntIndexKey">
        /// The value of vntIndexKey is as follows.
        /// <list type="bullet">
        /// <item>
        /// A suggested value “Object” that has been added to the script server.
        /// </item>
        /// <item>
        /// The order number of a Suggested Value object that is to be retrieved from the
        /// collection. OrderNumber is an ordinal number. It starts from 1.
        /// </item>
        /// </list>
        /// </param>
        /// <returns></returns>
        public Galtarix.EclipseModule.SuggestedValue this[ object vntIndexKey ]
        {
            get
            {

                    // An object key matches by reference only, so an equal but distinct object
                    // returns null.
                    if ( vntIndexKey is Galtarix.EclipseModule.SuggestedValue )
                    {
                        return m_SuggestedValues.Find( item => ReferenceEquals( item, vntIndexKey ) );
                    }
                else if ( vntIndexKey is int )
                {
                    // Converts the 1-based order number to a list index; 0 or a number past Count
                    // throws ArgumentOutOfRangeException here, unlike Remove.
                    return m_SuggestedValues[ ( int ) vntIndexKey - 1 ];
                }
                else
                {
                    // Keys of any other type, including strings, return null rather than searching
                    // by value.
                    return null;
                }
            }
        }

        /// <summary>
        /// Adds a suggested value to the SuggestedValues.
        /// </summary>
        /// <param name="Item">As Object. Either of the following can be specified:
        /// Anything that can be converted to a string is passed to this argument. In script server, Nothing or a null string cannot be added as a suggested value. In such a case an error appears.
        /// </param>
        /// <returns>Suggested value object</returns>
        public Galtarix.EclipseModule.SuggestedValue Add( object Item )
        {
            SuggestedValue suggestedValue = null;
            // A passed-in SuggestedValue keeps its existing OrderNumber, which need not match its
            // new position in the list.
            if ( Item is SuggestedValue )
            {
                suggestedValue = Item as SuggestedValue;
            }
            else
            {
                // New entries get Count + 1, e.g. adding to a list of 3 gives order number 4; a
                // null Item throws on ToString.
                suggestedValue = new SuggestedValue( m_SuggestedValues.Count + 1, Item.ToString() );
            }

            m_SuggestedValues.Add( suggestedValue );
            return suggestedValue;
        }

        /// <summary>
        /// Removes a suggested value from the collection.
        /// </summary>
        /// <param name="vntIndexKey">
        /// The value of vntIndexKey is as follows:
        /// <list type="bullet">
        /// <item>
        /// A suggested value “Object” that has been added to the script server.
        /// </item>
        /// <item>
        /// The order number of a suggested value that is to be removed from the
        /// collection. OrderNumber is an ordinal number. 
        /// It starts from 1. In script server, if 0 is given as OrderNumber then an error appears.
        /// </item>
        /// <item>
        /// The value of the suggested value to remove.
        /// </item>
        /// </list>
        /// </param>        
        public void Remove(object vntIndexKey)
        {
            SuggestedValue suggestedValue = null;
            // Only entries held by reference are removed; an unknown object is ignored without
            // error.
            if ( vntIndexKey is SuggestedValue )
            {
                suggestedValue = m_SuggestedValues.Find( item => ReferenceEquals( item, vntIndexKey ) );
                if(suggestedValue !=null )
                {
                    m_SuggestedValues.Remove( suggestedValue );
                    RenumberSuggestedValues();
                }
            }
            else if ( vntIndexKey is int )
            {
                int index = ( int ) vntIndexKey - 1;
                // Out-of-range numbers, including 0, are ignored silently rather than raising an
                // error.
                if ( index >= 0 && index < m_SuggestedValues.Count )
                {
                    m_SuggestedValues.RemoveAt( index );
                    RenumberSuggestedValues();
                }
            }
            else
            {
                // Removes every entry whose text matches, ignoring case under the current culture,
                // not just the first.
                for ( int j = 0; j < m_SuggestedValues.Count; j++ )
                {
                    if ( m_SuggestedValues[ j ].Value.Equals( vntIndexKey.ToString(), StringComparison.CurrentCultureIgnoreCase ) )
                    {
                        m_SuggestedValues.RemoveAt( j );
                        // Steps back so the element shifted into slot j after RemoveAt is checked
                        // too.
                        j--;
                    }
                }
                // Runs even when nothing matched, which is harmless since numbering is already
                // contiguous.
                RenumberSuggestedValues();
            }
        }

        /// <summary>
        /// Removes all of the objects from the collection.
        /// </summary>
        public void RemoveAll()
        {
            // No renumbering is needed because the list is empty.
            m_SuggestedValues.Clear();
        }

        /// <summary>
        /// Provides for enumerating through a collection.
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {            
            return ( IEnumerator ) m_SuggestedValues.GetEnumerator();
        }

        /// <summary>
        /// Renumbers the suggested values in the collection.
        /// </summary>
        private void RenumberSuggestedValues()
        {
            int count = 0;
            foreach ( SuggestedValue suggestedValue in m_SuggestedValues )
            {
                suggestedValue.OrderNumber = ++count;
            }
        }
        #endregion

        /// <summary>
        /// Initializes a lifetime service object to control the lifetime policy for this instance.
        /// </summary>
        /// <returns></returns>
        public override object InitializeLifetimeService()
        {
            // Null lease keeps the collection alive for as long as scripts hold a remote
            // reference.
            return null;
        }


    }
}
