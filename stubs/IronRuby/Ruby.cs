// Stand-in for IronRuby's Ruby.CreateEngine(), which no registry serves: it gives a real DLR
// ScriptEngine (own runtime, scopes, globals, LoadAssembly, Runtime.IO) for a language "Ruby"
// whose context runs no Ruby. No interpreter is rebuilt: running any source raises an error
// that says so, which the console reports as it reports a script's error.
using System;
using System.Collections.Generic;
using Microsoft.Scripting;
using Microsoft.Scripting.Hosting;
using Microsoft.Scripting.Runtime;

namespace IronRuby
{
    public static class Ruby
    {
        public static ScriptEngine CreateEngine()
        {
            ScriptRuntimeSetup setup = new ScriptRuntimeSetup();
            setup.LanguageSetups.Add(new LanguageSetup(typeof(RubyContext).AssemblyQualifiedName, "IronRuby",
                new[] { "IronRuby", "Ruby", "rb" }, new[] { ".rb" }));
            return new ScriptRuntime(setup).GetEngine("Ruby");
        }
    }

    public sealed class RubyContext : LanguageContext
    {
        public RubyContext(ScriptDomainManager manager, IDictionary<string, object> options)
            : base(manager)
        {
        }

        public override ScriptCode CompileSourceCode(SourceUnit sourceUnit, CompilerOptions options, ErrorSink errorSink)
        {
            return new NoRubyCode(sourceUnit);
        }

        private sealed class NoRubyCode : ScriptCode
        {
            public NoRubyCode(SourceUnit sourceUnit)
                : base(sourceUnit)
            {
            }

            public override object Run(Scope scope)
            {
                throw new NotSupportedException("No Ruby interpreter in this build: " + SourceUnit.GetCode());
            }
        }
    }
}
