// Stand-in for the vendor's DevExpress.Utils.IoC.IntegrityContainer: a small service container with constructor
// injection. Each registration yields one instance (created on its first Resolve); registering a type again replaces
// the earlier registration. An instance may be registered before it is known (as null) and replaced later.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DevExpress.Utils.IoC {
    public class IntegrityContainer {
        class Registration {
            public Type ImplementationType;
            public object Instance;
            public bool IsCreated;
        }

        readonly Dictionary<Type, Registration> registrations = new Dictionary<Type, Registration>();

        public void RegisterInstance<T>(T instance) {
            registrations[typeof(T)] = new Registration { ImplementationType = typeof(T), Instance = instance, IsCreated = true };
        }
        public void RegisterType<TFrom, TTo>() where TTo : TFrom {
            registrations[typeof(TFrom)] = new Registration { ImplementationType = typeof(TTo) };
        }
        public void RegisterType<T>() {
            RegisterType<T, T>();
        }
        public T Resolve<T>() {
            return (T)Resolve(typeof(T));
        }
        public object Resolve(Type type) {
            Guard.ArgumentNotNull(type, "type");
            Registration registration;
            if(!registrations.TryGetValue(type, out registration))
                throw new InvalidOperationException(string.Format("The type {0} is not registered.", type.FullName));
            if(!registration.IsCreated) {
                registration.Instance = CreateInstance(registration.ImplementationType);
                registration.IsCreated = true;
            }
            return registration.Instance;
        }
        object CreateInstance(Type type) {
            ConstructorInfo constructor = type.GetConstructors()
                .Where(c => c.GetParameters().All(p => registrations.ContainsKey(p.ParameterType)))
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault();
            if(constructor == null)
                throw new InvalidOperationException(string.Format("{0} has no public constructor whose parameters are all registered.", type.FullName));
            object[] arguments = constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray();
            return constructor.Invoke(arguments);
        }
    }
}
