/*
 * Shows the details of the logged in user that its UserInfoViewModel gives; the view model's
 * OkCommand closes it.
 */
using VeltaLor.Infrastructure.Controls.PopupWindow;

namespace VeltaLor.LoginControl
{
    public partial class UserInfoView : DialogContentBase
    {
        public UserInfoView(UserInfoViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
