// Stand-in for Microsoft.Xaml.Behaviors.Wpf (not served): Interaction.Behaviors (read through GetBehaviors, as XAML's
// <b:Interaction.Behaviors> does), its BehaviorCollection and the non-generic Behavior it holds.
using System.Collections.Specialized;
using System.Windows;

namespace Microsoft.Xaml.Behaviors
{
    /// <summary>
    /// What a BehaviorCollection holds. A Freezable: held in the element's collection it takes the element as its
    /// inheritance context, so bindings on its properties resolve against the element's DataContext.
    /// </summary>
    public abstract class Behavior : Freezable
    {
        public abstract void Attach(DependencyObject dependencyObject);

        public abstract void Detach();

        protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType());
    }

    /// <summary>
    /// The behaviors of one element: each is attached to it when added and detached when removed.
    /// </summary>
    public sealed class BehaviorCollection : FreezableCollection<Behavior>
    {
        private DependencyObject associatedObject;

        public BehaviorCollection()
        {
            ((INotifyCollectionChanged)this).CollectionChanged += OnCollectionChanged;
        }

        internal void Attach(DependencyObject dependencyObject)
        {
            associatedObject = dependencyObject;
            foreach (var behavior in this)
                behavior.Attach(dependencyObject);
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (associatedObject == null)
                return;
            if (e.OldItems != null)
                foreach (Behavior behavior in e.OldItems)
                    behavior.Detach();
            if (e.NewItems != null)
                foreach (Behavior behavior in e.NewItems)
                    behavior.Attach(associatedObject);
        }

        protected override Freezable CreateInstanceCore() => new BehaviorCollection();
    }

    public static class Interaction
    {
        // Registered under another name, so that XAML reaches the collection through GetBehaviors only.
        private static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached(
            "ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction), new FrameworkPropertyMetadata(null));

        /// <summary>The element's behaviors; made and attached to the element on first use.</summary>
        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            var behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection();
                obj.SetValue(BehaviorsProperty, behaviors);
                behaviors.Attach(obj);
            }
            return behaviors;
        }
    }
}
