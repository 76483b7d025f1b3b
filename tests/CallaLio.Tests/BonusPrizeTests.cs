using CallaLio.Client.Models.Activity.EmpBonus;
using Xunit;

namespace CallaLio.Tests
{
    /// <summary>
    /// Employee bonus and prize draw: the rules their screens rest on that run without WPF. Prize, VisitSetting and
    /// the view models hold Visibility fields, so they cannot load under Mono; the employee, service and cash
    /// coupon look-ups they use are tested with the store settings and the cash coupon list.
    /// </summary>
    public class BonusPrizeTests
    {
        [Fact]
        public void SchemeTreeCheckMarksFollowTheEmployees()
        {
            var root = new BonusEmp { EmpName = "全部员工" };
            var post = new BonusEmp { EmpName = "发型师", Parent = root };
            root.Children.Add(post);
            var first = new BonusEmp { EmpName = "A", EmpId = 1, IsEmp = true, Parent = post };
            var second = new BonusEmp { EmpName = "B", EmpId = 2, IsEmp = true, Parent = post };
            post.Children.Add(first);
            post.Children.Add(second);

            first.IsChecked = true;
            Assert.Null(post.IsChecked);
            Assert.Null(root.IsChecked);

            second.IsChecked = true;
            Assert.True(post.IsChecked);
            Assert.True(root.IsChecked);

            root.IsChecked = false;
            Assert.False(first.IsChecked);
            Assert.False(second.IsChecked);

            post.IsChecked = true;
            Assert.True(first.IsChecked);
            Assert.True(second.IsChecked);

            // An undecided post leaves its employees as they are.
            first.IsChecked = false;
            post.IsChecked = null;
            Assert.False(first.IsChecked);
            Assert.True(second.IsChecked);
        }
    }
}
