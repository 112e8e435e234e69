/*
 * Base for business objects: a BaseModel that also carries an OperationResult, which starts as
 * NonSuccess until a caller sets it.
 */
using System;
using System.ComponentModel;
namespace VeltaLor.Infrastructure.Models
{
    [Serializable]
    public class BaseBusiness : BaseModel
    {
        public void InternalPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        OperationResult _operationResult = OperationResult.NonSuccess;
        public OperationResult OperationResult
        {
            get { return _operationResult; }
            set
            {
                _operationResult = value;
            }
        }
    }
}
