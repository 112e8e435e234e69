// Stand-in for Prism 4 (Microsoft.Practices.Prism.Events), written for this project from its callers.
using System;
using System.Reflection;

namespace Microsoft.Practices.Prism.Events
{
    /// <summary>
    /// Holds a delegate either strongly or through a weak reference to its target, so that a
    /// subscription made without keepSubscriberReferenceAlive does not keep the subscriber alive.
    /// </summary>
    internal class DelegateReference
    {
        private readonly Delegate strongDelegate;
        private readonly WeakReference weakTarget;
        private readonly MethodInfo method;
        private readonly Type delegateType;

        public DelegateReference(Delegate target, bool keepReferenceAlive)
        {
            if (keepReferenceAlive || target.Target == null)
            {
                strongDelegate = target;
            }
            else
            {
                weakTarget = new WeakReference(target.Target);
                method = target.Method;
                delegateType = target.GetType();
            }
        }

        /// <summary>The delegate, or null once its target has been collected.</summary>
        public Delegate Target
        {
            get
            {
                if (strongDelegate != null)
                    return strongDelegate;
                object target = weakTarget.Target;
                return target == null ? null : Delegate.CreateDelegate(delegateType, target, method);
            }
        }

        public bool Refers(Delegate other)
        {
            if (strongDelegate != null)
                return strongDelegate.Equals(other);
            return method.Equals(other.Method) && ReferenceEquals(weakTarget.Target, other.Target);
        }
    }
}
