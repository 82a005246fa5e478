// Stand-in: working replacement of MvvmCross 3 view models, navigation requests, bundles, commands and application start (Cirrious.MvvmCross.ViewModels), written from its callers in this repo.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Input;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.Exceptions;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Platform;
using Cirrious.MvvmCross.Views;

namespace Cirrious.MvvmCross.ViewModels
{
	/// <summary>
	/// The life of a view model, driven by <see cref="IMvxViewModelLoader"/>: Init with the request's
	/// parameters, ReloadState with saved state (if any), then Start; SaveState when the view goes away.
	/// </summary>
	public interface IMvxViewModel
	{
		void Init(IMvxBundle parameters);
		void ReloadState(IMvxBundle state);
		void Start();
		void SaveState(IMvxBundle state);
	}

	public interface IMvxBundle
	{
		IDictionary<string, string> Data { get; }
	}

	public class MvxBundle : IMvxBundle
	{
		/// <summary>
		/// Copies the given values (none when null).
		/// </summary>
		public MvxBundle(IDictionary<string, string> data = null)
		{
			Data = data == null ? new Dictionary<string, string>() : new Dictionary<string, string>(data);
		}

		public IDictionary<string, string> Data { get; private set; }
	}

	/// <summary>
	/// Who asked for a navigation.
	/// </summary>
	public class MvxRequestedBy
	{
	}

	public class MvxViewModelRequest
	{
		public MvxViewModelRequest()
		{
		}

		public MvxViewModelRequest(Type viewModelType, IMvxBundle parameterBundle, IMvxBundle presentationBundle, MvxRequestedBy requestedBy)
		{
			ViewModelType = viewModelType;
			ParameterValues = parameterBundle == null ? null : parameterBundle.Data;
		}

		public Type ViewModelType { get; set; }
		public IDictionary<string, string> ParameterValues { get; set; }
	}

	public interface IMvxViewModelLoader
	{
		IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState);
	}

	/// <summary>
	/// Constructs the requested view model through the IoC container (constructor injection) and
	/// runs Init, ReloadState (when there is saved state) and Start.
	/// </summary>
	public class MvxViewModelLoader : IMvxViewModelLoader
	{
		public IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState)
		{
			IMvxViewModel viewModel;
			try
			{
				viewModel = (IMvxViewModel) Mvx.IocConstruct(request.ViewModelType);
			}
			catch (Exception exception)
			{
				throw new MvxException(exception, "Failed to construct view model {0}: {1}", request.ViewModelType.Name, exception.Message);
			}

			try
			{
				viewModel.Init(new MvxBundle(request.ParameterValues));
				if (savedState != null)
					viewModel.ReloadState(savedState);
				viewModel.Start();
			}
			catch (Exception exception)
			{
				throw new MvxException(exception, "Failed to initialize view model {0}: {1}", request.ViewModelType.Name, exception.Message);
			}
			return viewModel;
		}
	}

	public abstract class MvxPresentationHint
	{
	}

	public class MvxClosePresentationHint : MvxPresentationHint
	{
		public MvxClosePresentationHint(IMvxViewModel viewModelToClose)
		{
			ViewModelToClose = viewModelToClose;
		}

		public IMvxViewModel ViewModelToClose { get; private set; }
	}

	/// <summary>
	/// INotifyPropertyChanged whose events are raised on the main thread.
	/// </summary>
	public abstract class MvxNotifyPropertyChanged : MvxMainThreadDispatchingObject, INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public void RaisePropertyChanged<T>(Expression<Func<T>> property)
		{
			RaisePropertyChanged(this.GetPropertyNameFromExpression(property));
		}

		public void RaisePropertyChanged(string whichProperty)
		{
			PropertyChangedEventArgs args = new PropertyChangedEventArgs(whichProperty);
			InvokeOnMainThread(() => PropertyChanged?.Invoke(this, args));
		}
	}

	/// <summary>
	/// Navigation through the registered <see cref="IMvxViewDispatcher"/>.
	/// </summary>
	public abstract class MvxNavigatingObject : MvxNotifyPropertyChanged
	{
		protected IMvxViewDispatcher ViewDispatcher
		{
			get { return Mvx.Resolve<IMvxViewDispatcher>(); }
		}

		/// <summary>
		/// Shows the view model; the public properties of parameterValuesObject (or the entries of a
		/// string dictionary) become the request's parameters, which reach the new view model's Init.
		/// </summary>
		protected bool ShowViewModel<TViewModel>(object parameterValuesObject = null, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null) where TViewModel : IMvxViewModel
		{
			return ShowViewModel(typeof(TViewModel), parameterValuesObject, presentationBundle, requestedBy);
		}

		protected bool ShowViewModel(Type viewModelType, object parameterValuesObject = null, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null)
		{
			MvxBundle parameters = new MvxBundle(parameterValuesObject.ToSimplePropertyDictionary());
			return ViewDispatcher.ShowViewModel(new MvxViewModelRequest(viewModelType, parameters, presentationBundle, requestedBy));
		}
	}

	/// <summary>
	/// Base view model. Init, ReloadState and SaveState call the subclass's public methods of the same
	/// name: Init(...) and ReloadState(...) get their arguments from the bundle by parameter name
	/// (strings converted to the parameter type; a class parameter is created and its properties
	/// filled by name); each parameterless SaveState() returns an object whose properties are saved.
	/// </summary>
	public abstract class MvxViewModel : MvxNavigatingObject, IMvxViewModel
	{
		public void Init(IMvxBundle parameters)
		{
			InitFromBundle(parameters);
		}

		public void ReloadState(IMvxBundle state)
		{
			ReloadFromBundle(state);
		}

		public virtual void Start()
		{
		}

		public void SaveState(IMvxBundle state)
		{
			SaveStateToBundle(state);
		}

		protected virtual void InitFromBundle(IMvxBundle parameters)
		{
			CallBundleMethods(nameof(Init), parameters);
		}

		protected virtual void ReloadFromBundle(IMvxBundle state)
		{
			CallBundleMethods(nameof(ReloadState), state);
		}

		protected virtual void SaveStateToBundle(IMvxBundle bundle)
		{
			foreach (MethodInfo method in GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
			{
				if (method.Name != nameof(SaveState) || method.GetParameters().Length != 0 || method.ReturnType == typeof(void))
					continue;
				IDictionary<string, string> values = method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null).ToSimplePropertyDictionary();
				if (values != null)
				{
					foreach (KeyValuePair<string, string> pair in values)
						bundle.Data[pair.Key] = pair.Value;
				}
			}
		}

		/// <summary>
		/// Closes the view of the given view model.
		/// </summary>
		protected bool Close(IMvxViewModel viewModel)
		{
			return ViewDispatcher.ChangePresentation(new MvxClosePresentationHint(viewModel));
		}

		void CallBundleMethods(string name, IMvxBundle bundle)
		{
			IDictionary<string, string> data = bundle == null ? new Dictionary<string, string>() : bundle.Data;
			foreach (MethodInfo method in GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
			{
				ParameterInfo[] parameters = method.GetParameters();
				if (method.Name != name || method.IsGenericMethodDefinition || (parameters.Length == 1 && parameters[0].ParameterType == typeof(IMvxBundle)))
					continue;
				object[] arguments = parameters.Select(x => MvxSimpleTypes.IsSimple(x.ParameterType) ? ReadArgument(data, x) : MvxSimpleTypes.ReadObject(data, x.ParameterType)).ToArray();
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			}
		}

		static object ReadArgument(IDictionary<string, string> data, ParameterInfo parameter)
		{
			string text;
			if (MvxSimpleTypes.TryGetValue(data, parameter.Name, out text))
				return MvxSimpleTypes.Parse(text, parameter.ParameterType);
			return parameter.HasDefaultValue ? parameter.DefaultValue : MvxSimpleTypes.Parse(null, parameter.ParameterType);
		}
	}

	public static class MvxViewModelExtensions
	{
		/// <summary>
		/// Returns a new bundle holding the view model's saved state.
		/// </summary>
		public static IMvxBundle SaveStateBundle(this IMvxViewModel viewModel)
		{
			MvxBundle bundle = new MvxBundle();
			viewModel.SaveState(bundle);
			return bundle;
		}
	}

	public interface IMvxCommand : ICommand
	{
	}

	public abstract class MvxCommandBase
	{
		public event EventHandler CanExecuteChanged;
	}

	/// <summary>
	/// Runs the action when executed, if canExecute (when given) allows it.
	/// </summary>
	public class MvxCommand : MvxCommandBase, IMvxCommand
	{
		readonly Action m_execute;
		readonly Func<bool> m_canExecute;

		public MvxCommand(Action execute, Func<bool> canExecute = null)
		{
			m_execute = execute;
			m_canExecute = canExecute;
		}

		public bool CanExecute(object parameter)
		{
			return m_canExecute == null || m_canExecute();
		}

		public void Execute(object parameter)
		{
			if (CanExecute(parameter))
				m_execute();
		}
	}

	public class MvxCommand<T> : MvxCommandBase, IMvxCommand
	{
		readonly Action<T> m_execute;
		readonly Func<T, bool> m_canExecute;

		public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null)
		{
			m_execute = execute;
			m_canExecute = canExecute;
		}

		public bool CanExecute(object parameter)
		{
			return m_canExecute == null || m_canExecute(parameter == null ? default(T) : (T) parameter);
		}

		public void Execute(object parameter)
		{
			if (CanExecute(parameter))
				m_execute(parameter == null ? default(T) : (T) parameter);
		}
	}

	public interface IMvxApplication
	{
		void Initialize();
	}

	/// <summary>
	/// The app's core: Initialize registers its services and the start view model.
	/// </summary>
	public class MvxApplication : IMvxApplication
	{
		public virtual void Initialize()
		{
		}

		/// <summary>
		/// Registers the <see cref="IMvxAppStart"/> that shows TViewModel.
		/// </summary>
		protected void RegisterAppStart<TViewModel>() where TViewModel : IMvxViewModel
		{
			Mvx.RegisterSingleton<IMvxAppStart>(new MvxAppStart<TViewModel>());
		}
	}

	public interface IMvxAppStart
	{
		void Start(object hint = null);
	}

	public class MvxAppStart<TViewModel> : MvxNavigatingObject, IMvxAppStart where TViewModel : IMvxViewModel
	{
		public void Start(object hint = null)
		{
			ShowViewModel<TViewModel>();
		}
	}

	public interface IMvxNavigationSerializer
	{
		IMvxTextSerializer Serializer { get; }
	}

	/// <summary>
	/// Serializes navigation requests (for passing them between views) with the given serializer.
	/// </summary>
	public class MvxNavigationSerializer : IMvxNavigationSerializer
	{
		public MvxNavigationSerializer(IMvxTextSerializer serializer)
		{
			Serializer = serializer;
		}

		public IMvxTextSerializer Serializer { get; private set; }
	}
}
