/*
 * Gives derived models a shallow copy through ICloneable, so reference members stay shared with
 * the copy.
 */
using System;

namespace MelvaNex
{
    public abstract class BaseModel : ICloneable
    {

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
