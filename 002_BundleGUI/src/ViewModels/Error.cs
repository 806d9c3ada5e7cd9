/*
 * Declares an error-code enum whose single member, UserCancelled, has the value 1223.
 */
using BundleGUI.Constants;
using BundleGUI.Enums;
using BundleGUI.helpers;
using System.Security;
using System.Windows;
using System.Windows.Media.Animation;

namespace BundleGUI.ViewModels
{
    public enum Error
    {
        UserCancelled = 1223
    }

}
