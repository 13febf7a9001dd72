/*
 * Provides a base class whose FirePropertyChanged raises PropertyChanged, so WPF bindings to
 * derived view models refresh.
 */
using System.ComponentModel;

namespace Autodesk.Gis.UI.ArcGIS.ViewModel
{
    //abstract class of viewmodel
    public abstract class AbstractViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
