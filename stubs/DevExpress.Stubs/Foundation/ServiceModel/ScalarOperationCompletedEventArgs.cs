// Stand-in for the vendor's DevExpress.Data.Utils.ServiceModel.ScalarOperationCompletedEventArgs<T>.
using System;
using System.ComponentModel;

namespace DevExpress.Data.Utils.ServiceModel {
    public class ScalarOperationCompletedEventArgs<T> : AsyncCompletedEventArgs {
        readonly T result;
        public T Result { get { return result; } }
        public ScalarOperationCompletedEventArgs(T result, Exception error, bool cancelled, object userState)
            : base(error, cancelled, userState) {
            this.result = result;
        }
    }
}
