#pragma warning disable 1591

namespace Lorvinix.Mobile.Android.MvxResources {
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public Resource() {
		}
		
		/// <summary>
		///  Attributes
		/// </summary>
		public class Attribute {
			
			/// <summary>
			///  GroupItemTemplate attribute
			/// </summary>
			public static int GroupItemTemplate = 2130771973;
			
			/// <summary>
			///  MvxBind attribute
			/// </summary>
			public static int MvxBind = 2130771968;
			
			/// <summary>
			///  MvxDropDownItemTemplate attribute
			/// </summary>
			public static int MvxDropDownItemTemplate = 2130771972;
			
			/// <summary>
			///  MvxItemTemplate attribute
			/// </summary>
			public static int MvxItemTemplate = 2130771971;
			
			/// <summary>
			///  MvxLang attribute
			/// </summary>
			public static int MvxLang = 2130771969;
			
			/// <summary>
			///  MvxSource attribute
			/// </summary>
			public static int MvxSource = 2130771974;
			
			/// <summary>
			///  MvxTemplate attribute
			/// </summary>
			public static int MvxTemplate = 2130771970;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		public class Id {
			
			public static int MvxBindingTagUnique = 2130837504;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Styleable {
			
			public static int[] MvxBinding = new int[] {
					2130771968,
					2130771969};
			public static int MvxBinding_MvxBind = 0;
			public static int MvxBinding_MvxLang = 1;
			public static int[] MvxControl = new int[] {
					2130771970};
			public static int MvxControl_MvxTemplate = 0;
			public static int[] MvxExpandableListView = new int[] {
					2130771973};
			public static int MvxExpandableListView_GroupItemTemplate = 0;
			public static int[] MvxImageView = new int[] {
					2130771974};
			public static int MvxImageView_MvxSource = 0;
			public static int[] MvxListView = new int[] {
					2130771971,
					2130771972};
			public static int MvxListView_MvxDropDownItemTemplate = 1;
			public static int MvxListView_MvxItemTemplate = 0;
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
