/*
 * Stand-in for Microsoft.Practices.Unity.Interception (Unity's interception extension), written for
 * this project: the container extension that holds the policies (call handlers with their matching
 * rules) and the interceptor set for each type, and wraps what the container builds for such a type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Unity.ObjectBuilder;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    public class Interception : UnityContainerExtension
    {
        private readonly List<PolicyDefinition> _policies = new List<PolicyDefinition>();
        private readonly Dictionary<Type, IInstanceInterceptor> _interceptors = new Dictionary<Type, IInstanceInterceptor>();

        protected override void Initialize()
        {
            // The Setup stage comes first, so its PostBuildUp runs last: after the lifetime strategy
            // has kept the plain object, and also when that object came from the lifetime manager.
            Context.Strategies.Add(new InterceptionStrategy(this), UnityBuildStage.Setup);
        }

        /// <summary>Starts a named policy; its handlers apply to the methods all its rules match.</summary>
        public PolicyDefinition AddPolicy(string policyName)
        {
            var policy = new PolicyDefinition(policyName, this);
            _policies.Add(policy);
            return policy;
        }

        /// <summary>Has every object resolved as typeToIntercept handed out through the interceptor.</summary>
        public Interception SetInterceptorFor(Type typeToIntercept, IInstanceInterceptor interceptor)
        {
            _interceptors[typeToIntercept] = interceptor;
            return this;
        }

        internal IList<ICallHandler> GetHandlersFor(MethodBase method)
        {
            return _policies.Where(policy => policy.Matches(method)).SelectMany(policy => policy.Handlers).ToList();
        }

        private sealed class InterceptionStrategy : BuilderStrategy
        {
            private readonly Interception _owner;
            private readonly ConditionalWeakTable<object, Dictionary<Type, object>> _proxies = new ConditionalWeakTable<object, Dictionary<Type, object>>();

            public InterceptionStrategy(Interception owner)
            {
                _owner = owner;
            }

            public override void PostBuildUp(IBuilderContext context)
            {
                Type requested = context.OriginalBuildKey.Type;
                IInstanceInterceptor interceptor;
                object target = context.Existing;
                if (target == null || !_owner._interceptors.TryGetValue(requested, out interceptor) || !interceptor.CanIntercept(requested))
                    return;

                // One proxy per object and type, so a singleton stays one object to its users.
                Dictionary<Type, object> byType = _proxies.GetOrCreateValue(target);
                object proxy;
                lock (byType)
                {
                    if (!byType.TryGetValue(requested, out proxy))
                    {
                        proxy = interceptor.CreateProxy(requested, target, _owner.GetHandlersFor);
                        byType[requested] = proxy;
                    }
                }
                context.Existing = proxy;
            }
        }
    }

    /// <summary>A named set of call handlers and of the rules that choose the methods they wrap.</summary>
    public class PolicyDefinition
    {
        private readonly Interception _owner;
        private readonly List<Type> _handlerTypes = new List<Type>();
        private readonly List<Type> _ruleTypes = new List<Type>();
        private List<ICallHandler> _handlers;
        private List<IMatchingRule> _rules;

        internal PolicyDefinition(string name, Interception owner)
        {
            Name = name;
            _owner = owner;
        }

        public string Name { get; private set; }

        /// <summary>Adds a handler; it is resolved from the container the first time the policy is used.</summary>
        public PolicyDefinition AddCallHandler<TCallHandler>() where TCallHandler : ICallHandler
        {
            _handlerTypes.Add(typeof(TCallHandler));
            _handlers = null;
            return this;
        }

        /// <summary>Adds a rule; it is resolved from the container the first time the policy is used.</summary>
        public PolicyDefinition AddMatchingRule<TMatchingRule>() where TMatchingRule : IMatchingRule
        {
            _ruleTypes.Add(typeof(TMatchingRule));
            _rules = null;
            return this;
        }

        internal IEnumerable<ICallHandler> Handlers
        {
            get { return _handlers ?? (_handlers = _handlerTypes.Select(t => (ICallHandler)_owner.Container.Resolve(t)).ToList()); }
        }

        /// <summary>A policy without rules matches nothing; otherwise all its rules must match.</summary>
        internal bool Matches(MethodBase method)
        {
            if (_rules == null)
                _rules = _ruleTypes.Select(t => (IMatchingRule)_owner.Container.Resolve(t)).ToList();
            return _rules.Count > 0 && _rules.All(rule => rule.Matches(method));
        }
    }
}
