/*
 * Runs the tool from the command line. main matches the first argument to a FrontendSpec, passes
 * option pairs to the created frontend, collects the other arguments as inputs and prints what
 * parse returns. print lists interfaces in name order with each operation's inputs and outputs.
 * printFields and addType fill one shared list with every field type met, array element types
 * included, and print lists those types after the interfaces. Bad arguments print help and end in
 * a FrontendException.
 */
using System;
using com.quavanex.catjwsinfra.catjwsitools.frontend;
using com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl;
using com.quavanex.catjwsinfra.catjwsitools.frontend.wsdl;
using com.quavanex.catjwsinfra.catjwsitools.model;
using java.util;

namespace com.quavanex.catjwsinfra.catjwsitools
{
    /// <summary>
    /// The web-service tool's start: Main frontend [-option value]... input...
    /// Picks the frontend by its spec name, hands it the options it accepts, parses the inputs
    /// and prints the model it got: interfaces, operations and types.
    /// </summary>
    public class Main
    {
        /// <summary>
        /// Only frontends listed here can be chosen; args[0] must equal a spec's getName exactly,
        /// case included.
        /// </summary>
        private static readonly FrontendSpec[] _specs = { new WSDLFrontendSpec() };

        public static void main(String[] args)
        {
            FrontendSpec spec = null;
            // The args.Length check keeps an empty command line from reading args[0]; when nothing
            // matches, spec stays null.
            for (int i = 0; args.Length > 0 && i < _specs.Length; i++)
                if (_specs[i].getName().Equals(args[0])) spec = _specs[i];
            if (spec == null)
            {
                java.lang.System.@out.println("usage: com.quavanex.catjwsinfra.catjwsitools.Main <frontend> [-option value]... <input>...");
                for (int i = 0; i < _specs.Length; i++) java.lang.System.@out.print(_specs[i].getHelp());
                throw new FrontendException(args.Length == 0 ? "No frontend given" : "Unknown frontend " + args[0]);
            }
            FrontendBase frontend = spec.createFrontend();
            List inputs = new ArrayList();
            for (int i = 1; i < args.Length; i++)
            {
                // Arguments not starting with '-' are inputs. One containing '://' is kept as a
                // URL; any other becomes an absolute path against the current directory, so a.wsdl
                // becomes that directory plus a.wsdl.
                if (!args[i].StartsWith("-"))
                    inputs.add(args[i].IndexOf("://") >= 0 ? args[i] : System.IO.Path.GetFullPath(args[i]));
                else if (!spec.isValidOption(args[i]) || i + 1 == args.Length)
                {
                    java.lang.System.@out.print(spec.getHelp());
                    // A valid option given last, such as a trailing -x, is reported as missing its
                    // value; an option the spec does not accept is reported as unknown.
                    throw new FrontendException((spec.isValidOption(args[i]) ? "Missing value of option " : "Unknown option ") + args[i]);
                }
                else
                {
                    frontend.setOption(args[i], args[i + 1]);
                    // Skips the consumed value so it is not read as an input, even when it begins
                    // with '-'.
                    i++;
                }
            }
            if (inputs.size() == 0)
            {
                java.lang.System.@out.print(spec.getHelp());
                throw new FrontendException("No input file");
            }
            String[] files = new String[inputs.size()];
            inputs.toArray(files);
            print(frontend.parse(files));
        }

        private static void print(IModel model)
        {
            java.io.PrintStream @out = java.lang.System.@out;
            @out.println("model " + model.getName() + (model.getDescription() != null && model.getDescription().Length > 0 ? ": " + model.getDescription() : ""));
            // The ordinal sort gives a culture-independent order; when two interfaces share a
            // name, only the later one is kept.
            System.Collections.Generic.SortedDictionary<String, IInterface> interfaces = new System.Collections.Generic.SortedDictionary<String, IInterface>(StringComparer.Ordinal);
            for (Iterator it = model.getInterfaces().iterator(); it.hasNext(); )
            {
                IInterface itf = (IInterface)it.next();
                interfaces[itf.getName().ToString()] = itf;
            }
            List types = new ArrayList();
            foreach (IInterface itf in interfaces.Values)
            {
                @out.println("interface " + itf.getName() + describe(itf.getDescription()));
                List operations = itf.getOperations();
                for (int i = 0; i < operations.size(); i++)
                {
                    IOperation operation = (IOperation)operations.get(i);
                    @out.println("  operation " + operation.getName() + " (" + operation.getStyle() + ")" + describe(operation.getDescription()));
                    printFields("    in  ", operation.getInputs(), types);
                    printFields("    out ", operation.getOutputs(), types);
                }
            }
            @out.println("types");
            // size is read again on each pass, so types added while printing structure fields are
            // printed too, further down the list.
            for (int i = 0; i < types.size(); i++)
            {
                IType type = (IType)types.get(i);
                // The first matching test wins, so a type that is both a StructureType and an
                // IArrayType prints as a structure.
                String kind = (type is StructureType) ? "structure" : (type is IArrayType) ? "array of " + ((IArrayType)type).getElementType().getName() : (type is IReplicaType) ? "replica" : "simple";
                @out.println("  " + (type.getName().getLocalPart().Length > 0 ? type.getName().ToString() : "(untyped)") + " " + kind + " -> " + type.getExtension("java.type"));
                if (type is StructureType)
                    printFields("    field ", ((StructureType)type).getFields(), types);
            }
        }

        private static void printFields(String prefix, List fields, List types)
        {
            for (int i = 0; fields != null && i < fields.size(); i++)
            {
                IField field = (IField)fields.get(i);
                Object holder = field.getProperty("java.holder");
                java.lang.System.@out.println(prefix + field.getName() + " : " + field.getType().getExtension("java.type") + (holder != null ? " holder " + holder : "") + describe(field.getDescription()));
                addType(field.getType(), types);
            }
        }

        private static void addType(IType type, List types)
        {
            // The contains check keeps each type once, which also ends the loop in print when a
            // structure has a field of its own type.
            if (types.contains(type)) return;
            types.add(type);
            if (type is IArrayType) addType(((IArrayType)type).getElementType(), types);
        }

        private static String describe(String description)
        {
            return (description != null && description.Length > 0) ? " -- " + description : "";
        }
    }
}
