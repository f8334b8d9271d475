/*
 * Provides a property-change notification base for view models, with a nested model for audit
 * fields and a helper that creates database connections from application settings.
 * RaisePropertyChanged puts the property name into a PropertyChangedCall. If a SynchronizeInvoke
 * target is set and reports InvokeRequired, the call goes through Invoke, and Raise re-enters
 * RaisePropertyChanged on the target's thread. There InvokeRequired is false, so the handlers
 * subscribed through PropertyChanged run directly.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Pharmacy.POS.Win.View
{
	public class BaseViewModel : INotifyPropertyChanged
	{
		/// <summary>
		/// Holds creation and modification audit values. Browsable(false) hides all four properties
		/// from property grids, and Display supplies their captions.
		/// </summary>
		public class DbBaseModel
		{
			private DateTime? createdOn;

			private DateTime? modifiedOn;

			private string createdBy;

			private string modifiedBy;

			[Display(Name = "Создан")]
			[Browsable(false)]
			public DateTime? CreatedOn
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return createdOn;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					createdOn = value;
				}
			}

			[Browsable(false)]
			[Display(Name = "Изменен")]
			public DateTime? ModifiedOn
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return modifiedOn;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					modifiedOn = value;
				}
			}

			[Browsable(false)]
			[Display(Name = "Создал")]
			public string CreatedBy
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return createdBy;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					createdBy = value;
				}
			}

			[Display(Name = "Изменил")]
			[Browsable(false)]
			public string ModifiedBy
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return modifiedBy;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					modifiedBy = value;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public DbBaseModel()
			{
				GQDo1JHu0SZaSVZYoH.y9QxMPcmpsyFBxX5WF.lTTjBftzJdyxG();
			}
		}

		/// <summary>
		/// Captures the owner and the property name so that the marshalled Action needs no
		/// parameters, which is why Invoke is passed null arguments.
		/// </summary>
		private sealed class PropertyChangedCall
		{
			public BaseViewModel Owner;

			public string propertyName;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public PropertyChangedCall()
			{
				GQDo1JHu0SZaSVZYoH.y9QxMPcmpsyFBxX5WF.lTTjBftzJdyxG();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void Raise()
			{
				Owner.RaisePropertyChanged(propertyName);
			}
		}

		private PropertyChangedEventHandler propertyChanged;

		/// <summary>
		/// A null value makes notifications always fire on the calling thread.
		/// </summary>
		public ISynchronizeInvoke SynchronizeInvoke;

		/// <summary>
		/// Parses a fixed string on every read; Guid.Parse throws FormatException if the string is
		/// not a valid GUID.
		/// </summary>
		public Guid MainStoreGuidStr
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Guid.Parse(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(45454));
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Reads the current delegate, builds the combined list, and stores it only if the
				// field still holds the value that was read. Otherwise it retries with the newer
				// value, so concurrent subscribers are not lost without taking a lock.
				PropertyChangedEventHandler propertyChangedEventHandler = propertyChanged;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
					propertyChangedEventHandler = Interlocked.CompareExchange(ref propertyChanged, value2, propertyChangedEventHandler2);
				}
				while ((object)propertyChangedEventHandler != propertyChangedEventHandler2);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				PropertyChangedEventHandler propertyChangedEventHandler = propertyChanged;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
					propertyChangedEventHandler = Interlocked.CompareExchange(ref propertyChanged, value2, propertyChangedEventHandler2);
				}
				while ((object)propertyChangedEventHandler != propertyChangedEventHandler2);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BaseViewModel(ISynchronizeInvoke synchronizeInvoke = null)
		{
			GQDo1JHu0SZaSVZYoH.y9QxMPcmpsyFBxX5WF.lTTjBftzJdyxG();
			SynchronizeInvoke = synchronizeInvoke;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RaisePropertyChanged([CallerMemberName] string propertyName = "")
		{
			PropertyChangedCall call = new PropertyChangedCall();
			call.Owner = this;
			call.propertyName = propertyName;
			// Invoke blocks until the target thread has run the handlers, so the caller resumes
			// only after the notification has been delivered.
			if (SynchronizeInvoke != null && SynchronizeInvoke.InvokeRequired)
			{
				SynchronizeInvoke.Invoke(new Action(call.Raise), null);
			}
			else if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(call.propertyName));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal SqlConnection GetConnection()
		{
			// Returns a new, unopened connection on every call, and the caller must open and
			// dispose it.
			return new SqlConnection(AppSettings.ConnectionString);
		}
	}
}
