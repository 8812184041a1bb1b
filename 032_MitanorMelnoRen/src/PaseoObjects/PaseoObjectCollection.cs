using System;
using System.Collections;

namespace Mitanor.MelnoRen.PaseoObjects
{
    /// <summary>
    /// Base collection of Paseo objects (ListTreatment, TreatmentsCollection, InstructionCollection, ...).
    /// </summary>
    [Serializable]
    public abstract class PaseoObjectCollection : ICollection, ICloneable
    {
        #region Attributes
        /// <summary>
        /// The objects collection.
        /// </summary>
        protected ArrayList objects;
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Each derived collection clones its own element type. See TreatmentCollection, which
        /// clones every element.
        /// </summary>
        public abstract object Clone();

        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of PaseoObjectCollection class.
        /// </summary>
        public PaseoObjectCollection()
        {
            this.objects = new ArrayList();
        }
        #endregion
        #region ICollection Members
        /// <summary>
        /// Add an object in the collection.
        /// </summary>
        /// <param name="obj">Object to add to the collection.</param>
        public void Add(object obj)
        {
            // There is no type, null or duplicate check; the typed indexers of derived classes
            // cast later and fail there on a wrong type.
            this.objects.Add(obj);
        }
        /// <summary>
        /// Add a range of objects in the collection.
        /// </summary>
        /// <param name="objectArray">Objects to add to the collection.</param>
        public void AddRange(object[] objectArray)
        {
            // A null array throws. Elements that are added before the throw stay in the list.
            foreach (object instruction in objectArray)
            {
                this.objects.Add(instruction);
            }
        }
        /// <summary>
        /// Remove an object in the collection.
        /// </summary>
        /// <param name="obj">Object to remove to the collection.</param>
        public void Remove(object obj)
        {
            // Only the first match (by Equals) is removed; nothing happens if the object is
            // absent.
            this.objects.Remove(obj);
        }
        /// <summary>
        /// Remove the object of a given index in the collection.
        /// </summary>
        /// <param name="index">Index of the object to remove to the collection.</param>
        public void RemoveAt(int index)
        {
            this.objects.RemoveAt(index);
        }
        /// <summary>
        /// Empty the collection.
        /// </summary>
        public void Clear()
        {
            this.objects.Clear();
        }

        public bool IsSynchronized
        {
            get
            {
                return this.objects.IsSynchronized; 
            }
        }

        public int Count
        {
            get
            {
                return this.objects.Count;
            }
        }

        public void CopyTo(Array array, int index)
        {
            this.objects.CopyTo(array, index);
        }

        public object SyncRoot
        {
            get
            {
                // This locks on the collection object itself, not on the inner list.
                return this; 
            }
        }
        #endregion
        #region IEnumerable Members
        /// <summary>
        /// Retreive the enumerator of the current collection.
        /// </summary>
        /// <returns>Current collection's enumeration.</returns>
        public IEnumerator GetEnumerator()
        {
            return this.objects.GetEnumerator();
        }
        #endregion
    }
}
