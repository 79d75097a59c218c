/*
 * Data context for the selection dialog; the observable collection lets the bound view show rows
 * as they are added.
 */
using System.Collections.ObjectModel;

namespace MelleLin
{
    public class PlantViewModel : ViewModelBase
    {
        public ObservableCollection<PlantElement> ElementButtons { get; private set; }

        public PlantViewModel()
        {
            ElementButtons = new ObservableCollection<PlantElement>();
        }
    }
}
