/*
 * Backs a tree view whose check boxes have three states that stay consistent between a node, its
 * descendants and its ancestors. Setting IsChecked pushes a true or false value down to every
 * descendant, then walks up through Parent and recomputes each ancestor as true, false or null
 * from its children. Both helpers write the backing field and raise the notification by hand, so
 * the setter and its propagation run only for the node that was set directly.
 */
using System.Linq;
using System.Collections.ObjectModel;
using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.Common
{
    /// <summary>
    /// 用于treeview数据的承载
    /// </summary>
    public class TreeNode : BindableBase
    {
        private bool? _isChecked;
        /// <summary>
        /// 树节点是否选中
        /// </summary>
        public bool? IsChecked
        {
            get { return _isChecked; }
            set
            {
                SetProperty(ref _isChecked, value);
                SetChildren(this);
                SetParent(this);
            }
        }

        private bool _isExpanded;
        /// <summary>
        /// 节点是否可扩展
        /// </summary>
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                SetProperty(ref _isExpanded, value);
            }
        }

        /// <summary>
        /// 父节点
        /// </summary>
        public TreeNode Parent { get; set; }

        /// <summary>
        /// 子节点
        /// </summary>
        public ObservableCollection<TreeNode> Children { get; set; }

        /// <summary>
        /// 构造方法
        /// </summary>
        public TreeNode()
        {
            Children = new ObservableCollection<TreeNode>();
            IsExpanded = true;
            // Children is created first because this setter runs SetChildren, which enumerates it;
            // Parent is still null here, so SetParent does nothing.
            IsChecked = false;
        }

        private void SetParent(TreeNode node)
        {
            if (node.Parent != null)
            {
                var children = node.Parent.Children;
                if (children.Any())
                {
                    // A parent is true only when every child is true, and false only when every
                    // child is false; any mix, or a child that is itself null, makes it null. With
                    // two unchecked children, checking one gives null and then checking the other
                    // gives true.
                    if (children.All(b => b.IsChecked.HasValue && b.IsChecked.Value))
                    {
                        node.Parent._isChecked = true;
                    }
                    else if (children.All(b => (b.IsChecked.HasValue && !b.IsChecked.Value)))
                    {
                        node.Parent._isChecked = false;
                    }
                    else
                    {
                        node.Parent._isChecked = null;
                    }
                }
                else
                {
                    node.Parent._isChecked = node.IsChecked;
                }

                node.Parent.OnPropertyChanged("IsChecked");

                if (node.Parent.Parent != null)
                    SetParent(node.Parent);
            }
        }

        private void SetChildren(TreeNode node)
        {
            if (node.Children.Any())
            {
                foreach (var t in node.Children)
                {
                    if (node.IsChecked.HasValue)
                    {
                        t._isChecked = node.IsChecked;
                        t.OnPropertyChanged("IsChecked");
                    }

                    if (t.Children.Any())
                    {
                        SetChildren(t);
                    }
                }
            }
        }
    }
}
