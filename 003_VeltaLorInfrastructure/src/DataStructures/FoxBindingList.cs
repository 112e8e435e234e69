using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace VeltaLor.Infrastructure.DataStructures
{
    /// <summary>
    /// Binding list the grids recognise by type; a null list gives an empty one.
    /// </summary>
    [Serializable]
    public class FoxBindingList<T> : BindingList<T>
    {
        public FoxBindingList()
        {
        }

        public FoxBindingList(object name)
        {
            Name = name as string;
        }

        public FoxBindingList(IList<T> list)
            : base(list ?? new List<T>())
        {
        }

        public string Name { get; set; }
    }
}
