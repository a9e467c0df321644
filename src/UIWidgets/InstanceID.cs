using System;
using UnityEngine;

namespace UIWidgets
{
    /// <summary>
    /// Store int value that corresponds to instance id without conversions between int and InstanceID.
    /// </summary>
    public readonly struct InstanceID : IEquatable<InstanceID>
    {
        /// <summary>
        /// The value from GetInstanceID. Equality, hashing and text all use only this field.
        /// </summary>
        readonly int id;

        /// <summary>
        /// Instantiate an instance of the <see cref="InstanceID"/> class.
        /// </summary>
        /// <param name="obj">Object.</param>
        public InstanceID(UnityEngine.Object obj)
        {
            // The method is called on obj, so a null obj throws here.
            id = obj.GetInstanceID();
        }

        /// <summary>
        /// Private, so an int enters only through the obsolete implicit conversion below.
        /// </summary>
        InstanceID(int id)
        {
            this.id = id;
        }

        /// <summary>
        /// Convert InstanceID to int.
        /// </summary>
        /// <param name="id">InstanceID.</param>
        [Obsolete("int replaced with InstanceID.")]
        public static implicit operator int(InstanceID id)
        {
            return id.id;
        }

        /// <summary>
        /// Convert int to InstanceID.
        /// </summary>
        /// <param name="id">int.</param>
        [Obsolete("int replaced with InstanceID.")]
        public static implicit operator InstanceID(int id)
        {
            // Wraps the int as is. Any int is accepted, whether or not an object has that id.
            return new InstanceID(id);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to the current <see cref="InstanceID"/>.
        /// </summary>
        /// <param name="obj">The <see cref="object"/> to compare with the current <see cref="InstanceID"/>.</param>
        /// <returns><c>true</c> if the specified <see cref="object"/> is equal to the current
        /// <see cref="InstanceID"/>; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            // Only a boxed InstanceID can match. A boxed int is a different type and always
            // returns false, even when it holds the same number.
            if (obj is InstanceID)
            {
                var id = (InstanceID)obj;
                return Equals(id);
            }

            return false;
        }

        /// <summary>
        /// Determines whether the specified <see cref="InstanceID"/> is equal to the current <see cref="InstanceID"/>.
        /// </summary>
        /// <param name="other">The <see cref="InstanceID"/> to compare with the current <see cref="InstanceID"/>.</param>
        /// <returns><c>true</c> if the specified <see cref="InstanceID"/> is equal to the current
        /// <see cref="InstanceID"/>; otherwise, <c>false</c>.</returns>
        public bool Equals(InstanceID other)
        {
            return id == other.id;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // The id itself is the hash, so equal ids always hash equally, as Equals requires.
            return id;
        }

        /// <summary>
        /// Compare two <see cref="InstanceID"/>.
        /// </summary>
        /// <param name="a">First.</param>
        /// <param name="b">Second.</param>
        /// <returns><c>true</c> if a == b; otherwise, <c>false</c>.</returns>
        public static bool operator ==(InstanceID a, InstanceID b)
        {
            return a.id == b.id;
        }

        /// <summary>
        /// Compare two <see cref="InstanceID"/>.
        /// </summary>
        /// <param name="a">First.</param>
        /// <param name="b">Second.</param>
        /// <returns><c>true</c> if a != b; otherwise, <c>false</c>.</returns>
        public static bool operator !=(InstanceID a, InstanceID b)
        {
            return a.id != b.id;
        }

        /// <summary>
        /// Returns a <see cref="string"/> that represents the current <see cref="InstanceID"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current <see cref="InstanceID"/>.</returns>
        public override string ToString()
        {
            // Same text as the int id, for example "12345".
            return id.ToString();
        }
    }
}
