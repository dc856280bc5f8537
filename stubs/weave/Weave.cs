// Build step of the engine stand-in (stands in for the engine binding via's extern members to
// native code): after via.dll compiles, every member without a body gets one that hands
// "Namespace.Type::member", this and the arguments to StandIn.Dispatcher and casts the answer back.
// Usage: weave PATH/via.dll   (a via.dll already woven is left alone)
using System;
using System.IO;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;

static class Weave
{
	const string Marker = "<StandInWoven>";

	static int Main(string[] args)
	{
		string path = args[0];
		bool pdb = File.Exists(Path.ChangeExtension(path, ".pdb"));
		var resolver = new DefaultAssemblyResolver();
		resolver.AddSearchDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
		using var module = ModuleDefinition.ReadModule(path, new ReaderParameters { ReadWrite = true, ReadSymbols = pdb, AssemblyResolver = resolver });
		if (module.Types.Any(t => t.Name == Marker))
			return 0;

		var standIn = new AssemblyNameReference("StandIn", new Version(0, 0, 0, 0));
		module.AssemblyReferences.Add(standIn);
		var dispatcher = new TypeReference("StandIn", "Dispatcher", module, standIn);
		var run = Entry(module, dispatcher, "Run");
		var call = Entry(module, dispatcher, "Call");
		var result = new GenericParameter("T", call);
		call.GenericParameters.Add(result);
		call.ReturnType = result;

		int woven = 0;
		foreach (var type in module.GetTypes().ToList())
			foreach (var m in type.Methods)
				if (m.RVA == 0 && !m.IsAbstract && !m.IsRuntime && !m.IsPInvokeImpl && Give(module, type, m, run, call))
					woven++;
		module.Types.Add(new TypeDefinition("", Marker, TypeAttributes.NotPublic | TypeAttributes.Abstract | TypeAttributes.Sealed, module.TypeSystem.Object));
		module.Write(new WriterParameters { WriteSymbols = pdb });
		Console.WriteLine($"weave: {woven} members of {Path.GetFileName(path)} handed to the stand-in");
		return 0;
	}

	static MethodReference Entry(ModuleDefinition module, TypeReference dispatcher, string name)
	{
		var m = new MethodReference(name, module.TypeSystem.Void, dispatcher);
		m.Parameters.Add(new ParameterDefinition(module.TypeSystem.String));
		m.Parameters.Add(new ParameterDefinition(module.TypeSystem.Object));
		m.Parameters.Add(new ParameterDefinition(new ArrayType(module.TypeSystem.Object)));
		return m;
	}

	static bool Give(ModuleDefinition module, TypeDefinition type, MethodDefinition m, MethodReference run, MethodReference call)
	{
		if (m.ReturnType.IsByReference || m.ReturnType.IsPointer || m.Parameters.Any(p => p.ParameterType.IsPointer))
		{
			Console.WriteLine($"weave: {type.FullName}::{m.Name} left without a body (pointer or ref return)");
			return false;
		}
		m.IsInternalCall = false;
		m.IsIL = true;
		m.IsManaged = true;
		var body = m.Body;
		var il = body.GetILProcessor();
		var arr = new VariableDefinition(new ArrayType(module.TypeSystem.Object));
		body.Variables.Add(arr);
		body.InitLocals = true;

		il.Emit(OpCodes.Ldc_I4, m.Parameters.Count);
		il.Emit(OpCodes.Newarr, module.TypeSystem.Object);
		il.Emit(OpCodes.Stloc, arr);
		foreach (var p in m.Parameters)
		{
			il.Emit(OpCodes.Ldloc, arr);
			il.Emit(OpCodes.Ldc_I4, p.Index);
			il.Emit(OpCodes.Ldarg, p);
			var t = p.ParameterType;
			if (t is ByReferenceType byRef)
			{
				t = byRef.ElementType;
				il.Emit(OpCodes.Ldobj, t);
			}
			il.Emit(OpCodes.Box, t);
			il.Emit(OpCodes.Stelem_Ref);
		}

		il.Emit(OpCodes.Ldstr, type.FullName.Replace('/', '+') + "::" + m.Name);
		if (m.IsStatic)
			il.Emit(OpCodes.Ldnull);
		else if (type.IsValueType)
		{
			TypeReference self = type;
			if (type.HasGenericParameters)
			{
				var gi = new GenericInstanceType(type);
				foreach (var g in type.GenericParameters)
					gi.GenericArguments.Add(g);
				self = gi;
			}
			il.Emit(OpCodes.Ldarg_0);
			il.Emit(OpCodes.Ldobj, self);
			il.Emit(OpCodes.Box, self);
		}
		else
			il.Emit(OpCodes.Ldarg_0);
		il.Emit(OpCodes.Ldloc, arr);

		VariableDefinition ret = null;
		if (m.ReturnType.MetadataType == MetadataType.Void)
			il.Emit(OpCodes.Call, run);
		else
		{
			var gm = new GenericInstanceMethod(call);
			gm.GenericArguments.Add(m.ReturnType);
			il.Emit(OpCodes.Call, gm);
			ret = new VariableDefinition(m.ReturnType);
			body.Variables.Add(ret);
			il.Emit(OpCodes.Stloc, ret);
		}
		// ref and out arguments carry back what the stand-in left in their slot
		foreach (var p in m.Parameters)
			if (p.ParameterType is ByReferenceType byRef)
			{
				il.Emit(OpCodes.Ldarg, p);
				il.Emit(OpCodes.Ldloc, arr);
				il.Emit(OpCodes.Ldc_I4, p.Index);
				il.Emit(OpCodes.Ldelem_Ref);
				il.Emit(OpCodes.Unbox_Any, byRef.ElementType);
				il.Emit(OpCodes.Stobj, byRef.ElementType);
			}
		if (ret != null)
			il.Emit(OpCodes.Ldloc, ret);
		il.Emit(OpCodes.Ret);
		return true;
	}
}
