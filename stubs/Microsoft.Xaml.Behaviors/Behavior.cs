// Stand-in for Microsoft.Xaml.Behaviors.Wpf (not served): Behavior<T> as the callers use it (attached through
// Interaction.Behaviors, Interaction.cs).
using System.Windows;

namespace Microsoft.Xaml.Behaviors
{
    /// <summary>
    /// Attaches to one element of type T; derived behaviors hook the element's events in
    /// OnAttached and unhook them in OnDetaching. A Behavior (a Freezable) so that derived
    /// behaviors can register dependency properties whose bindings see the element's DataContext.
    /// </summary>
    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        /// <summary>The element this behavior is attached to, or null while detached.</summary>
        protected T AssociatedObject { get; private set; }

        /// <summary>Attaches to the element and calls OnAttached.</summary>
        public override void Attach(DependencyObject dependencyObject)
        {
            if (dependencyObject == AssociatedObject)
                return;
            if (AssociatedObject != null)
                throw new InvalidOperationException("The behavior is already attached to another element.");
            if (dependencyObject is not T element)
                throw new InvalidOperationException($"The behavior can only attach to {typeof(T).Name}.");
            AssociatedObject = element;
            OnAttached();
        }

        /// <summary>Calls OnDetaching while AssociatedObject is still set, then clears it.</summary>
        public override void Detach()
        {
            if (AssociatedObject == null)
                return;
            OnDetaching();
            AssociatedObject = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }
    }
}
