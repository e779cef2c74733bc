/*
 * Keeps a diagram container's padding and minimum width in step with a header element. Each time
 * the attached element's size changes, the behavior copies Padding to Container. When
 * AllowAutoMinWidth is true, it also sets Container's MinWidth to the element's desired width.
 * Changing Padding or Container alone pushes nothing; the next size change of the element does.
 */
using System.Windows;
using DevExpress.Xpf.Diagram;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Mvvm.UI.Interactivity;

namespace DevExpress.Xpf.DataAccess.Native.Editors
{
    public class ContainerHeaderBehavior : Behavior<FrameworkElement>
    {
        public static readonly DependencyProperty PaddingProperty;
        public static readonly DependencyProperty ContainerProperty;
        public static readonly DependencyProperty AllowAutoMinWidthProperty;

        static ContainerHeaderBehavior()
        {
            // Defaults are zero padding, no container, and automatic minimum width turned on.
            DependencyPropertyRegistrator<ContainerHeaderBehavior>.New()
                .Register(d => d.Padding, out PaddingProperty, new Thickness(0))
                .Register(d => d.Container, out ContainerProperty, (DiagramContainer)null)
                .Register(d => d.AllowAutoMinWidth, out AllowAutoMinWidthProperty, true);
        }

        public Thickness Padding
        {
            get { return (Thickness)GetValue(PaddingProperty); }
            set { SetValue(PaddingProperty, value); }
        }
        public DiagramContainer Container
        {
            get { return (DiagramContainer)GetValue(ContainerProperty); }
            set { SetValue(ContainerProperty, value); }
        }
        public bool AllowAutoMinWidth
        {
            get { return (bool)GetValue(AllowAutoMinWidthProperty); }
            set { SetValue(AllowAutoMinWidthProperty, value); }
        }
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.SizeChanged += OnAssociatedObjectSizeChanged;
        }
        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.SizeChanged -= OnAssociatedObjectSizeChanged;
        }

        void OnAssociatedObjectSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Without a container there is nothing to update, so size changes are ignored until
            // Container is set.
            if (Container == null)
                return;
            Container.Padding = Padding;
            // Uses DesiredSize, the width the element asked for during measure, so the container
            // is never narrower than its header wants to be.
            if (AllowAutoMinWidth)
                Container.MinWidth = AssociatedObject.DesiredSize.Width;
        }
    }
}
