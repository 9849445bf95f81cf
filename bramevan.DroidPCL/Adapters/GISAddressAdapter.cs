using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using bramevan.Service.DataAccess.DTO;

namespace bramevan.DroidPCL.Adapters
{
	/// <summary>
	/// List adapter for address hints. Its rows come from the filter's current Addresses list, not
	/// from a list of its own.
	/// </summary>
	public class GISAddressAdapter : BaseAdapter<AddressHint>, IFilterable
	{
		Context _context;
		GISAddressFilter _customFilter;

		public GISAddressAdapter(Context context)
		{
			_context = context;
			_customFilter = new GISAddressFilter(this);
		}

		#region implemented abstract members of BaseAdapter

		/// <summary>
		/// Indexing reads the filter's list, so positions are valid only for the results of the
		/// latest filtering.
		/// </summary>
		public override AddressHint this[int position]
		{
			get { return _customFilter.Addresses[position]; }
		}

		public override int Count
		{
			get { return _customFilter.Addresses.Count; }
		}

		public Filter Filter
		{
			get
			{
				return _customFilter;
			}
		}
		/// <summary>
		/// Gets the item identifier.
		/// </summary>
		/// <returns>The item identifier.</returns>
		/// <param name="position">Position.</param>
		public override long GetItemId(int position)
		{
			// The position is used as the id, so ids are not stable across new filter results.
			return position;
		}
		/// <summary>
		/// Gets the view.
		/// </summary>
		/// <returns>The view.</returns>
		/// <param name="position">Position.</param>
		/// <param name="convertView">Convert view.</param>
		/// <param name="parent">Parent.</param>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var item = _customFilter.Addresses[position];

			// Recycled row views are reused, and only the address text is reset on them.
			if (convertView == null) // no view to re-use, create new
				convertView = LayoutInflater.From(_context).Inflate(Resource.Layout.autocomplete_address, parent, false);

			convertView.FindViewById<TextView>(Resource.Id.text_address).Text = item.FullAddress;
			return convertView;
		}
		#endregion
	}
}
