/*
 * Describes one navigation command: its category and subcategory, a Prism DelegateCommand that
 * takes event args, a key, a Type and a function code. The command is read-only, and every other
 * member is settable.
 */
using Microsoft.Practices.Prism.Commands;
using System;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures.Catogory;

namespace VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces
{
    public interface INavigationCommandDescryptor
    {
        Category Cat { get; set; }

        SubCategory SubCat { get; set; }

        DelegateCommand<INavigationCommandDescryptorEventArgs> Command { get; }
        string Key { get; set; }
        Type Type { get; set; }
        string FunctionCode { get; set; }

    }

}
