/*
 * Marks a view model property as a value the screen can share through linking, under the given
 * link name with the two numbers its callers give (e.g. [Linkable("Client", 0, 1)]).
 */
using System;

namespace VeltaLor.Infrastructure.Linking
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class LinkableAttribute : Attribute
    {
        public LinkableAttribute(string linkName, int first, int second)
        {
            LinkName = linkName;
            First = first;
            Second = second;
        }

        public string LinkName { get; private set; }

        public int First { get; private set; }

        public int Second { get; private set; }
    }
}
