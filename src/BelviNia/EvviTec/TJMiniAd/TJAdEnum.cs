using UnityEngine;

namespace BelviNia.EvviTec.TJMiniAd
{
	/// <summary>
	/// 广告位类型.
	/// </summary>
	public enum ADTYPE
	{
		/// <summary>
		/// App icon.
		/// </summary>
		icon, 

		/// <summary>
		/// 插屏.
		/// </summary>
		insert
	}

	/// <summary>
	/// 图标展示的样式.
	/// </summary>
	public enum SHOWSTYLE
	{
		/// <summary>
		/// Style for showing the promo slot.
		/// </summary>
		icon, 	//图标.
		floating 	//浮动
	}

	/// <summary>
	/// 点击之后的跳转类型.
	/// </summary>
	public enum URLTYPE
	{
		/// <summary>
		/// Where a tap on the promo leads.
		/// </summary>
		app, 	//跳转到应用.
		h5 	//跳转到H5
	}
}
