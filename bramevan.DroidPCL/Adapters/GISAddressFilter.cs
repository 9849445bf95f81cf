/*
 * Turns typed text into address suggestions for an Android adapter. Android runs PerformFiltering
 * off the UI thread, where it fetches up to five hints from CommonService. PublishResults then
 * copies those hints into Addresses on the UI thread and notifies the adapter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Android.Widget;
using Java.Lang;

namespace bramevan.DroidPCL.Adapters
{
    public class GISAddressFilter : Filter
    {
        private readonly BaseAdapter<Service.DataAccess.DTO.AddressHint> Adapter;
        public ObservableCollection<Service.DataAccess.DTO.AddressHint> Addresses { get; private set; }

        private Core.Client.Services.CommonService _commonService;

        public GISAddressFilter(BaseAdapter<Service.DataAccess.DTO.AddressHint> adapter)
        {
            _commonService = new Core.Client.Services.CommonService();
            Adapter = adapter;
            Addresses = new ObservableCollection<Service.DataAccess.DTO.AddressHint>();
        }

        protected override FilterResults PerformFiltering(ICharSequence constraint)
        {
            FilterResults results = new FilterResults();
            // The blocking .Result wait runs on the filter's worker thread, not the UI thread. A
            // constraint such as "ab" skips the lookup and returns Count 0.
            if (constraint != null && constraint.Count() >= 3)
            {
                var addresses = _commonService.GetAddressHintsAsync(constraint.ToString(), 5).Result;
                if (addresses != null)
                {
                    results.Count = addresses.Count;
                    // FilterResults.Values holds only Java objects, so the managed list is wrapped
                    // here and unwrapped in PublishResults.
                    results.Values = new Beans.JavaObject<IList<Service.DataAccess.DTO.AddressHint>>(addresses);
                }
            }
            return results;
        }

        protected override void PublishResults(ICharSequence constraint, FilterResults results)
        {
            if (results != null && results.Count > 0)
            {
                Addresses.Clear();

                var hints = ((Beans.JavaObject<IList<Service.DataAccess.DTO.AddressHint>>)results.Values).Value;
                foreach (var hint in hints)
                {
                    Addresses.Add(hint);
                }

                Adapter.NotifyDataSetChanged();
            }
            else
            {
                // Addresses keeps its previous items here; only the adapter is told its data is
                // invalid.
                Adapter.NotifyDataSetInvalidated();
            }
        }
    }
}
