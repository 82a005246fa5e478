// Stand-in: working replacement of MvvmCross 3 Android fragments and their presenter (Cirrious.MvvmCross.Droid.Fragging), written from its callers in this repo.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.App;
using Android.OS;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.ViewModels;

namespace Cirrious.MvvmCross.Droid.Fragging.Fragments
{
	/// <summary>
	/// A fragment with a view model. OnCreate, when no view model is set, loads the one of the request serialized in the
	/// Arguments under "__mvxViewModelRequest".
	/// </summary>
	public class MvxFragment : Fragment
	{
		const string c_requestKey = "__mvxViewModelRequest";

		IMvxViewModel m_viewModel;

		public MvxFragment()
		{
			BindingContext = new MvxAndroidBindingContext();
		}

		public IMvxAndroidBindingContext BindingContext { get; set; }

		public IMvxViewModel ViewModel
		{
			get { return m_viewModel; }
			set
			{
				m_viewModel = value;
				BindingContext.DataContext = value;
				OnViewModelSet();
			}
		}

		public virtual void OnViewModelSet()
		{
		}

		public override void OnDestroyView()
		{
			BindingContext.ClearAllBindings();
			base.OnDestroyView();
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			string request = Arguments?.GetString(c_requestKey);
			if (ViewModel == null && request != null)
				ViewModel = Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(MvxAndroidViewPresenter.DeserializeRequest(request), null);
		}
	}

	/// <summary>
	/// A dialog fragment with a view model, set by whoever shows it.
	/// </summary>
	public class MvxDialogFragment : DialogFragment
	{
		IMvxViewModel m_viewModel;

		public MvxDialogFragment()
		{
			BindingContext = new MvxAndroidBindingContext();
		}

		public IMvxAndroidBindingContext BindingContext { get; set; }

		public IMvxViewModel ViewModel
		{
			get { return m_viewModel; }
			set
			{
				m_viewModel = value;
				BindingContext.DataContext = value;
				OnViewModelSet();
			}
		}

		public virtual void OnViewModelSet()
		{
		}

		public override void OnDestroyView()
		{
			BindingContext.ClearAllBindings();
			base.OnDestroyView();
		}
	}
}

namespace Cirrious.MvvmCross.Droid.Fragging.Presenter
{
	/// <summary>
	/// An activity that shows the view models registered to it as fragments.
	/// </summary>
	public interface IMvxFragmentHost
	{
		/// <summary>
		/// True when the host has shown the request.
		/// </summary>
		bool Show(MvxViewModelRequest request);
	}

	public interface IMvxFragmentsPresenter
	{
		void RegisterViewModelAtHost<TViewModel>(IMvxFragmentHost host) where TViewModel : IMvxViewModel;
		void UnRegisterViewModelAtHost<TViewModel>() where TViewModel : IMvxViewModel;
	}

	/// <summary>
	/// Hands a request to the host registered for its view model type; when there is none, or it declines, shows the
	/// view model's activity.
	/// </summary>
	public class MvxFragmentsPresenter : MvxAndroidViewPresenter, IMvxFragmentsPresenter
	{
		readonly Dictionary<Type, IMvxFragmentHost> m_hosts = new Dictionary<Type, IMvxFragmentHost>();

		public MvxFragmentsPresenter(IEnumerable<Assembly> viewAssemblies)
			: base(viewAssemblies)
		{
		}

		public void RegisterViewModelAtHost<TViewModel>(IMvxFragmentHost host) where TViewModel : IMvxViewModel
		{
			m_hosts[typeof(TViewModel)] = host;
		}

		public void UnRegisterViewModelAtHost<TViewModel>() where TViewModel : IMvxViewModel
		{
			m_hosts.Remove(typeof(TViewModel));
		}

		public override void Show(MvxViewModelRequest request)
		{
			IMvxFragmentHost host;
			if (m_hosts.TryGetValue(request.ViewModelType, out host) && host.Show(request))
				return;
			base.Show(request);
		}
	}
}
