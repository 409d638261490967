/*
 * Turns raw interface pointers, passed in as IntPtr values, into managed wrapper objects, with one
 * small factory class per wrapped type. Each factory's CreateFromDispatch casts the pointer to the
 * matching PRILENOR interface pointer (IUnknown for TCObject). It then passes that pointer and the
 * bXApp flag to a static function of Module1, reached through the ModuleGXMGDCreator alias, and
 * returns that function's result unchanged. The factories hold no fields, so an instance can be
 * created, used for any number of calls and disposed in any order. In every class, both disposal
 * paths end in an empty FinalizeCore, so disposing releases nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using ModuleGXMGDCreator = Module1;

namespace ZENVANIX
{
	/// <summary>
	/// A factory for LayersSets wrappers with no fields, so one instance can serve any number of
	/// CreateFromDispatch calls without reset or setup.
	/// </summary>
	public class GXMGDCreatorLayersSets : IDisposable
	{
		public GXMGDCreatorLayersSets()
		{
		}

		/// <summary>
		/// Only Dispose(true) reaches this method. It forwards to FinalizeCore, so explicit
		/// disposal runs the same cleanup as the false path.
		/// </summary>
		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// The pointer is reinterpreted, not converted. The cast through void* keeps the address
		/// and types it as PRILENOR.LayersSets*, which is why the method is unsafe. No check is
		/// made here, so a zero IntPtr reaches WrapLayersSets as a null pointer.
		/// </summary>
		public unsafe LayersSets CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			LayersSets result = ModuleGXMGDCreator.WrapLayersSets((PRILENOR.LayersSets*)((void*)intptrDispObj), bXApp);
			return result;
		}

		/// <summary>
		/// The argument is true for an explicit Dispose call. Both branches end in FinalizeCore,
		/// which has an empty body, so neither path frees or resets anything.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Tells the runtime that this object needs no finalization once it has been disposed
			// explicitly.
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorLineStyle : IDisposable
	{
		public GXMGDCreatorLineStyle()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// Forwards the pointer, typed as PRILENOR.LineStyle*, and the flag unchanged to
		/// WrapLineStyle. Whatever that function returns, null included, goes straight back to the
		/// caller.
		/// </summary>
		public unsafe LineStyle CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			LineStyle result = ModuleGXMGDCreator.WrapLineStyle((PRILENOR.LineStyle*)((void*)intptrDispObj), bXApp);
			return result;
		}

		/// <summary>
		/// On .NET Framework, HandleProcessCorruptedStateExceptions lets a method's own catch
		/// blocks see corrupted-state exceptions. This body has no try block, so the attribute has
		/// no handler to act on.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorLineStyles : IDisposable
	{
		public GXMGDCreatorLineStyles()
		{
		}

		/// <summary>
		/// Any cleanup added to FinalizeCore also runs on explicit disposal through this call.
		/// Cleanup meant only for explicit disposal would go here, ahead of the call.
		/// </summary>
		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// MarshalAs(U1) makes interop callers pass bXApp as a single byte. Managed callers pass an
		/// ordinary bool, which goes straight to WrapLineStyles.
		/// </summary>
		public unsafe LineStyles CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			LineStyles result = ModuleGXMGDCreator.WrapLineStyles((PRILENOR.LineStyles*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorMacro : IDisposable
	{
		public GXMGDCreatorMacro()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// Uses the same reinterpreting cast, here to PRILENOR.Macro*, and calls WrapMacro. This
		/// method itself neither adds nor releases a reference on the native object, so the
		/// caller's ownership is unchanged by the call.
		/// </summary>
		public unsafe Macro CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			Macro result = ModuleGXMGDCreator.WrapMacro((PRILENOR.Macro*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		/// <summary>
		/// Repeated calls have no further effect, since disposal sets and clears no state.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorMacros : IDisposable
	{
		public GXMGDCreatorMacros()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// This factory calls a Create-prefixed function, CreateMacros, instead of a Wrap-prefixed
		/// one. Pointer and flag handling are otherwise the same as in the other factories.
		/// </summary>
		public unsafe Macros CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			Macros result = ModuleGXMGDCreator.CreateMacros((PRILENOR.Macros*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorMatrix : IDisposable
	{
		public GXMGDCreatorMatrix()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		public unsafe Matrix CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			Matrix result = ModuleGXMGDCreator.CreateMatrix((PRILENOR.IMatrix*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorNamedColor : IDisposable
	{
		public GXMGDCreatorNamedColor()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// Example: an IntPtr holding address A becomes a PRILENOR.NamedColor* that still holds A.
		/// WrapNamedColor(that pointer, bXApp) then produces the returned NamedColor.
		/// </summary>
		public unsafe NamedColor CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			NamedColor result = ModuleGXMGDCreator.WrapNamedColor((PRILENOR.NamedColor*)((void*)intptrDispObj), bXApp);
			return result;
		}

		/// <summary>
		/// Within this class, only the parameterless Dispose calls this method, and it always
		/// passes true.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorNamedColors : IDisposable
	{
		public GXMGDCreatorNamedColors()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// Nothing is cached here. Two calls with the same pointer each go through WrapNamedColors,
		/// and that function decides whether they get the same wrapper object.
		/// </summary>
		public unsafe NamedColors CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			NamedColors result = ModuleGXMGDCreator.WrapNamedColors((PRILENOR.NamedColors*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorNamedView : IDisposable
	{
		public GXMGDCreatorNamedView()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// Casts the pointer to PRILENOR.NamedView* and forwards it, with the unchanged flag, to
		/// WrapNamedView.
		/// </summary>
		public unsafe NamedView CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			NamedView result = ModuleGXMGDCreator.WrapNamedView((PRILENOR.NamedView*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorNamedViews : IDisposable
	{
		public GXMGDCreatorNamedViews()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// Calls CreateNamedViews, another Create-prefixed Module1 function, with the pointer typed
		/// as PRILENOR.NamedViews*.
		/// </summary>
		public unsafe NamedViews CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			NamedViews result = ModuleGXMGDCreator.CreateNamedViews((PRILENOR.NamedViews*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorPageSetup : IDisposable
	{
		public GXMGDCreatorPageSetup()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// Forwards to CreatePageSetup rather than a Wrap-prefixed function; the pointer is typed
		/// as PRILENOR.PageSetup*.
		/// </summary>
		public unsafe PageSetup CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			PageSetup result = ModuleGXMGDCreator.CreatePageSetup((PRILENOR.PageSetup*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorPickEntry : IDisposable
	{
		public GXMGDCreatorPickEntry()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// Casts the pointer to PRILENOR.PickEntry* and returns the result of WrapPickEntry as is.
		/// </summary>
		public unsafe PickEntry CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			PickEntry result = ModuleGXMGDCreator.WrapPickEntry((PRILENOR.PickEntry*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorPickResult : IDisposable
	{
		public GXMGDCreatorPickResult()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// Casts the pointer to PRILENOR.PickResult* and passes it with bXApp to WrapPickResult.
		/// </summary>
		public unsafe PickResult CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			PickResult result = ModuleGXMGDCreator.WrapPickResult((PRILENOR.PickResult*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorProperties : IDisposable
	{
		public GXMGDCreatorProperties()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// Casts the pointer to PRILENOR.Properties* and returns whatever WrapProperties builds
		/// from it.
		/// </summary>
		public unsafe Properties CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			Properties result = ModuleGXMGDCreator.WrapProperties((PRILENOR.Properties*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorProperty : IDisposable
	{
		public GXMGDCreatorProperty()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// Casts the pointer to PRILENOR.Property* and returns whatever WrapProperty builds from
		/// it.
		/// </summary>
		public unsafe Property CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			Property result = ModuleGXMGDCreator.WrapProperty((PRILENOR.Property*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorRegenMethod : IDisposable
	{
		public GXMGDCreatorRegenMethod()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// Casts the pointer to PRILENOR.RegenMethod* and passes it with the flag to
		/// WrapRegenMethod.
		/// </summary>
		public unsafe RegenMethod CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			RegenMethod result = ModuleGXMGDCreator.WrapRegenMethod((PRILENOR.RegenMethod*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorRegenMethods : IDisposable
	{
		public GXMGDCreatorRegenMethods()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// This factory calls CreateRegenMethodsWrapper, whose name takes both a Create prefix and
		/// a Wrapper suffix, with the pointer typed as PRILENOR.RegenMethods*.
		/// </summary>
		public unsafe RegenMethods CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			RegenMethods result = ModuleGXMGDCreator.CreateRegenMethodsWrapper((PRILENOR.RegenMethods*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorSelection : IDisposable
	{
		public GXMGDCreatorSelection()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// Calls CreateSelectionWrapper, following the same naming as the RegenMethods factory,
		/// with the pointer typed as PRILENOR.Selection*.
		/// </summary>
		public unsafe Selection CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			Selection result = ModuleGXMGDCreator.CreateSelectionWrapper((PRILENOR.Selection*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorStyle : IDisposable
	{
		public GXMGDCreatorStyle()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// Casts the pointer to PRILENOR.Style* and forwards it to WrapStyle.
		/// </summary>
		public unsafe Style CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			Style result = ModuleGXMGDCreator.WrapStyle((PRILENOR.Style*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorStyles : IDisposable
	{
		public GXMGDCreatorStyles()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// Casts the pointer to PRILENOR.Styles* and forwards it to WrapStyles.
		/// </summary>
		public unsafe Styles CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			Styles result = ModuleGXMGDCreator.WrapStyles((PRILENOR.Styles*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorTCObject : IDisposable
	{
		public GXMGDCreatorTCObject()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// Unlike every other factory here, this one casts to IUnknown* instead of a PRILENOR type.
		/// WrapTCObject therefore receives the base COM interface pointer, not a specific
		/// interface.
		/// </summary>
		public unsafe TCObject CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			TCObject result = ModuleGXMGDCreator.WrapTCObject((IUnknown*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorTool : IDisposable
	{
		public GXMGDCreatorTool()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// Casts the pointer to PRILENOR.Tool* and returns the result of WrapTool.
		/// </summary>
		public unsafe Tool CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			Tool result = ModuleGXMGDCreator.WrapTool((PRILENOR.Tool*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorTools : IDisposable
	{
		public GXMGDCreatorTools()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// Casts the pointer to PRILENOR.Tools* and returns the result of WrapTools.
		/// </summary>
		public unsafe Tools CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			Tools result = ModuleGXMGDCreator.WrapTools((PRILENOR.Tools*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorUndoRecord : IDisposable
	{
		public GXMGDCreatorUndoRecord()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// Casts the pointer to PRILENOR.UndoRecord* and forwards it, with bXApp unchanged, to
		/// WrapUndoRecord.
		/// </summary>
		public unsafe UndoRecord CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			UndoRecord result = ModuleGXMGDCreator.WrapUndoRecord((PRILENOR.UndoRecord*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		/// <summary>
		/// Runs the true branch of Dispose(bool) and then turns off finalization. Both steps do
		/// nothing to native state, because FinalizeCore is empty.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorVertex : IDisposable
	{
		public GXMGDCreatorVertex()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// Uses the I-prefixed native type PRILENOR.IVertex*, as the Matrix factory does, but calls
		/// the Wrap-prefixed WrapVertex.
		/// </summary>
		public unsafe Vertex CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			Vertex result = ModuleGXMGDCreator.WrapVertex((PRILENOR.IVertex*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorVertices : IDisposable
	{
		public GXMGDCreatorVertices()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// Casts the pointer to PRILENOR.Vertices* and returns the result of WrapVertices.
		/// </summary>
		public unsafe Vertices CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			Vertices result = ModuleGXMGDCreator.WrapVertices((PRILENOR.Vertices*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorView : IDisposable
	{
		public GXMGDCreatorView()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// Casts the pointer to PRILENOR.View* and returns the result of WrapView.
		/// </summary>
		public unsafe View CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			View result = ModuleGXMGDCreator.WrapView((PRILENOR.View*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorViews : IDisposable
	{
		public GXMGDCreatorViews()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// Casts the pointer to PRILENOR.Views* and returns the result of WrapViews.
		/// </summary>
		public unsafe Views CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			Views result = ModuleGXMGDCreator.WrapViews((PRILENOR.Views*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ZENVANIX
{
	public class GXMGDCreatorWindow : IDisposable
	{
		public GXMGDCreatorWindow()
		{
		}

		private void DisposeCore()
		{
			FinalizeCore();
		}

		private void FinalizeCore()
		{
		}

		/// <summary>
		/// Casts the pointer to PRILENOR.Window* and hands it, with bXApp, to WrapWindow. As in
		/// every factory here, the pointer's validity rests with the caller and the Module1
		/// function.
		/// </summary>
		public unsafe Window CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			Window result = ModuleGXMGDCreator.WrapWindow((PRILENOR.Window*)((void*)intptrDispObj), bXApp);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeCore();
			}
			else
			{
				FinalizeCore();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Runs after Dispose(true) returns. If that call throws, finalization stays registered
			// for this object.
			GC.SuppressFinalize(this);
		}
	}
}
