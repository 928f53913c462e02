#pragma warning disable 1591

namespace Dradatia.MBusParser.Engine {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert.
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
#pragma warning restore 1591
    public class Language {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Language() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Dradatia.MBusParser.Engine.Language", typeof(Language).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ADConverter ähnelt.
        /// </summary>
        public static string DevicetypeADConverter {
            get {
                return ResourceManager.GetString("DevicetypeADConverter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Breaker (electricity) ähnelt.
        /// </summary>
        public static string DevicetypeBreakerElectricity {
            get {
                return ResourceManager.GetString("DevicetypeBreakerElectricity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bus/System ähnelt.
        /// </summary>
        public static string DevicetypeBusSystem {
            get {
                return ResourceManager.GetString("DevicetypeBusSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Calorific value ähnelt.
        /// </summary>
        public static string DevicetypeCalorificValue_0x14 {
            get {
                return ResourceManager.GetString("DevicetypeCalorificValue_0x14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cold Water ähnelt.
        /// </summary>
        public static string DevicetypeColdWater {
            get {
                return ResourceManager.GetString("DevicetypeColdWater", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Compressed Air ähnelt.
        /// </summary>
        public static string DevicetypeCompressedAir {
            get {
                return ResourceManager.GetString("DevicetypeCompressedAir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cooling Inlet ähnelt.
        /// </summary>
        public static string DevicetypeCoolingInlet {
            get {
                return ResourceManager.GetString("DevicetypeCoolingInlet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cooling Outlet ähnelt.
        /// </summary>
        public static string DevicetypeCoolingOutlet {
            get {
                return ResourceManager.GetString("DevicetypeCoolingOutlet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Customer Unit ähnelt.
        /// </summary>
        public static string DevicetypeCustomerUnit {
            get {
                return ResourceManager.GetString("DevicetypeCustomerUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dual Water ähnelt.
        /// </summary>
        public static string DevicetypeDualWater {
            get {
                return ResourceManager.GetString("DevicetypeDualWater", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Electricity ähnelt.
        /// </summary>
        public static string DevicetypeElectricity {
            get {
                return ResourceManager.GetString("DevicetypeElectricity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Garbage ähnelt.
        /// </summary>
        public static string DevicetypeGarbage {
            get {
                return ResourceManager.GetString("DevicetypeGarbage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gas ähnelt.
        /// </summary>
        public static string DevicetypeGas {
            get {
                return ResourceManager.GetString("DevicetypeGas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gas Detector ähnelt.
        /// </summary>
        public static string DevicetypeGasDetector {
            get {
                return ResourceManager.GetString("DevicetypeGasDetector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Heat/Cooling ähnelt.
        /// </summary>
        public static string DevicetypeHeatCooling {
            get {
                return ResourceManager.GetString("DevicetypeHeatCooling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Heat Cost Allocator ähnelt.
        /// </summary>
        public static string DevicetypeHeatCostAllocator {
            get {
                return ResourceManager.GetString("DevicetypeHeatCostAllocator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Heat Inlet ähnelt.
        /// </summary>
        public static string DevicetypeHeatInlet {
            get {
                return ResourceManager.GetString("DevicetypeHeatInlet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Heat Outlet ähnelt.
        /// </summary>
        public static string DevicetypeHeatOutlet {
            get {
                return ResourceManager.GetString("DevicetypeHeatOutlet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hot Water ähnelt.
        /// </summary>
        public static string DevicetypeHotWater {
            get {
                return ResourceManager.GetString("DevicetypeHotWater", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Oil ähnelt.
        /// </summary>
        public static string DevicetypeOil {
            get {
                return ResourceManager.GetString("DevicetypeOil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Other ähnelt.
        /// </summary>
        public static string DevicetypeOther {
            get {
                return ResourceManager.GetString("DevicetypeOther", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pressure ähnelt.
        /// </summary>
        public static string DevicetypePressure {
            get {
                return ResourceManager.GetString("DevicetypePressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Radio Converter (Meter Side) ähnelt.
        /// </summary>
        public static string DevicetypeRadioConverterMeterSide {
            get {
                return ResourceManager.GetString("DevicetypeRadioConverterMeterSide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Radio Converter (System Side) ähnelt.
        /// </summary>
        public static string DevicetypeRadioConverterSystemSide {
            get {
                return ResourceManager.GetString("DevicetypeRadioConverterSystemSide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x40 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x40", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x41 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x41", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x42 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x42", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x43 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x43", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x44 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x44", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x45 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x45", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x46 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x46", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x47 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x47", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x48 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x48", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x49 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x49", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x4A {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x4A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x4B {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x4B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x4C {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x4C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x4D {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x4D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x4E {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x4E", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x4F {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x4F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x50 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x51 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x51", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x52 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x52", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x53 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x53", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x54 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x54", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x55 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x55", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x56 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x56", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x57 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x57", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x58 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x58", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x59 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x59", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x5A {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x5A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x5B {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x5B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x5C {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x5C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x5D {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x5D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x5E {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x5E", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x5F {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x5F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x60 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x60", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x61 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x61", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x62 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x62", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x63 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x63", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x64 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x64", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x65 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x65", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x66 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x66", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x67 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x67", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x68 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x68", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x69 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x69", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x6A {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x6A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x6B {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x6B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x6C {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x6C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x6D {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x6D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x6E {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x6E", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x6F {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x6F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x70 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x70", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x71 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x71", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x72 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x72", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x73 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x73", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x74 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x74", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x75 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x75", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x76 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x76", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x77 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x77", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x78 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x78", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x79 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x79", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x7A {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x7A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x7B {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x7B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x7C {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x7C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x7D {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x7D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x7E {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x7E", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x7F {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x7F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x80 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x80", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x81 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x81", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x82 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x82", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x83 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x83", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x84 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x84", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x85 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x85", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x86 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x86", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x87 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x87", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x88 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x88", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x89 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x89", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x8A {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x8A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x8B {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x8B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x8C {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x8C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x8D {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x8D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x8E {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x8E", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x8F {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x8F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x90 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x90", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x91 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x91", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x92 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x92", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x93 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x93", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x94 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x94", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x95 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x95", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x96 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x96", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x97 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x97", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x98 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x98", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x99 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x99", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x9A {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x9A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x9B {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x9B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x9C {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x9C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x9D {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x9D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x9E {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x9E", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0x9F {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0x9F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xA0 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xA0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xA1 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xA1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xA2 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xA2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xA3 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xA3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xA4 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xA4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xA5 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xA5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xA6 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xA6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xA7 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xA7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xA8 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xA8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xA9 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xA9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xAA {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xAA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xAB {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xAB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xAC {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xAC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xAD {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xAE {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xAE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xAF {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xAF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xB0 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xB0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xB1 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xB1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xB2 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xB2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xB3 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xB3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xB4 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xB4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xB5 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xB5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xB6 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xB6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xB7 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xB7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xB8 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xB8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xB9 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xB9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xBA {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xBA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xBB {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xBB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xBC {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xBC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xBD {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xBD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xBE {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xBE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xBF {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xBF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xC0 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xC0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xC1 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xC1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xC2 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xC2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xC3 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xC3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xC4 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xC4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xC5 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xC5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xC6 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xC6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xC7 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xC7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xC8 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xC8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xC9 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xC9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xCA {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xCA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xCB {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xCB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xCC {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xCC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xCD {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xCE {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xCF {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xCF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xD0 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xD0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xD1 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xD1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xD2 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xD2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xD3 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xD3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xD4 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xD4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xD5 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xD5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xD6 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xD6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xD7 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xD7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xD8 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xD8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xD9 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xD9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xDA {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xDA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xDB {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xDB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xDC {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xDC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xDD {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xDD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xDE {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xDF {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xDF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xE0 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xE0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xE1 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xE1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xE2 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xE2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xE3 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xE3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xE4 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xE4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xE5 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xE5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xE6 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xE6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xE7 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xE7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xE8 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xE8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xE9 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xE9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xEA {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xEA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xEB {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xEB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xEC {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xEC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xED {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xEE {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xEE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xEF {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xEF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xF0 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xF0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xF1 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xF1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xF2 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xF2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xF3 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xF3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xF4 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xF4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xF5 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xF5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xF6 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xF6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xF7 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xF7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xF8 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xF8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xF9 {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xF9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xFA {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xFA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xFB {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xFB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xFC {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xFC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xFD {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xFD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xFE {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xFE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DevicetypeReserved_0xFF {
            get {
                return ResourceManager.GetString("DevicetypeReserved_0xFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (Bidirectional Repeater) ähnelt.
        /// </summary>
        public static string DevicetypeReservedBidirectionalRepeater {
            get {
                return ResourceManager.GetString("DevicetypeReservedBidirectionalRepeater", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (Carbon dioxide) ähnelt.
        /// </summary>
        public static string DevicetypeReservedCarbonDioxide {
            get {
                return ResourceManager.GetString("DevicetypeReservedCarbonDioxide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (Communication Controller) ähnelt.
        /// </summary>
        public static string DevicetypeReservedCommunicationController {
            get {
                return ResourceManager.GetString("DevicetypeReservedCommunicationController", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (Consumption meter) ähnelt.
        /// </summary>
        public static string DevicetypeReservedConsumptionMeter_0x10 {
            get {
                return ResourceManager.GetString("DevicetypeReservedConsumptionMeter_0x10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (Consumption meter) ähnelt.
        /// </summary>
        public static string DevicetypeReservedConsumptionMeter_0x11 {
            get {
                return ResourceManager.GetString("DevicetypeReservedConsumptionMeter_0x11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (Consumption meter) ähnelt.
        /// </summary>
        public static string DevicetypeReservedConsumptionMeter_0x12 {
            get {
                return ResourceManager.GetString("DevicetypeReservedConsumptionMeter_0x12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (Consumption meter) ähnelt.
        /// </summary>
        public static string DevicetypeReservedConsumptionMeter_0x13 {
            get {
                return ResourceManager.GetString("DevicetypeReservedConsumptionMeter_0x13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (Customer Unit) ähnelt.
        /// </summary>
        public static string DevicetypeReservedCustomerUnit_0x26 {
            get {
                return ResourceManager.GetString("DevicetypeReservedCustomerUnit_0x26", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (Customer Unit) ähnelt.
        /// </summary>
        public static string DevicetypeReservedCustomerUnit_0x27 {
            get {
                return ResourceManager.GetString("DevicetypeReservedCustomerUnit_0x27", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (Environmental meter) ähnelt.
        /// </summary>
        public static string DevicetypeReservedEnvironmentalMeter_0x2B {
            get {
                return ResourceManager.GetString("DevicetypeReservedEnvironmentalMeter_0x2B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (Environmental meter) ähnelt.
        /// </summary>
        public static string DevicetypeReservedEnvironmentalMeter_0x2C {
            get {
                return ResourceManager.GetString("DevicetypeReservedEnvironmentalMeter_0x2C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (Environmental meter) ähnelt.
        /// </summary>
        public static string DevicetypeReservedEnvironmentalMeter_0x2D {
            get {
                return ResourceManager.GetString("DevicetypeReservedEnvironmentalMeter_0x2D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (Environmental meter) ähnelt.
        /// </summary>
        public static string DevicetypeReservedEnvironmentalMeter_0x2E {
            get {
                return ResourceManager.GetString("DevicetypeReservedEnvironmentalMeter_0x2E", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (Environmental meter) ähnelt.
        /// </summary>
        public static string DevicetypeReservedEnvironmentalMeter_0x2F {
            get {
                return ResourceManager.GetString("DevicetypeReservedEnvironmentalMeter_0x2F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (Sensor) ähnelt.
        /// </summary>
        public static string DevicetypeReservedSensor_0x1D {
            get {
                return ResourceManager.GetString("DevicetypeReservedSensor_0x1D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (Sensor) ähnelt.
        /// </summary>
        public static string DevicetypeReservedSensor_0x1E {
            get {
                return ResourceManager.GetString("DevicetypeReservedSensor_0x1E", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (Sensor) ähnelt.
        /// </summary>
        public static string DevicetypeReservedSensor_0x1F {
            get {
                return ResourceManager.GetString("DevicetypeReservedSensor_0x1F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (Switching) ähnelt.
        /// </summary>
        public static string DevicetypeReservedSwitching_0x22 {
            get {
                return ResourceManager.GetString("DevicetypeReservedSwitching_0x22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (Switching) ähnelt.
        /// </summary>
        public static string DevicetypeReservedSwitching_0x23 {
            get {
                return ResourceManager.GetString("DevicetypeReservedSwitching_0x23", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (Switching) ähnelt.
        /// </summary>
        public static string DevicetypeReservedSwitching_0x24 {
            get {
                return ResourceManager.GetString("DevicetypeReservedSwitching_0x24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (System devices) ähnelt.
        /// </summary>
        public static string DevicetypeReservedSystemDevices {
            get {
                return ResourceManager.GetString("DevicetypeReservedSystemDevices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (System devices) ähnelt.
        /// </summary>
        public static string DevicetypeReservedSystemDevices_0x34 {
            get {
                return ResourceManager.GetString("DevicetypeReservedSystemDevices_0x34", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (System devices) ähnelt.
        /// </summary>
        public static string DevicetypeReservedSystemDevices_0x35 {
            get {
                return ResourceManager.GetString("DevicetypeReservedSystemDevices_0x35", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (System devices) ähnelt.
        /// </summary>
        public static string DevicetypeReservedSystemDevices_0x38 {
            get {
                return ResourceManager.GetString("DevicetypeReservedSystemDevices_0x38", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (System devices) ähnelt.
        /// </summary>
        public static string DevicetypeReservedSystemDevices_0x39 {
            get {
                return ResourceManager.GetString("DevicetypeReservedSystemDevices_0x39", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (System devices) ähnelt.
        /// </summary>
        public static string DevicetypeReservedSystemDevices_0x3A {
            get {
                return ResourceManager.GetString("DevicetypeReservedSystemDevices_0x3A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (System devices) ähnelt.
        /// </summary>
        public static string DevicetypeReservedSystemDevices_0x3B {
            get {
                return ResourceManager.GetString("DevicetypeReservedSystemDevices_0x3B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (System devices) ähnelt.
        /// </summary>
        public static string DevicetypeReservedSystemDevices_0x3C {
            get {
                return ResourceManager.GetString("DevicetypeReservedSystemDevices_0x3C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (System devices) ähnelt.
        /// </summary>
        public static string DevicetypeReservedSystemDevices_0x3D {
            get {
                return ResourceManager.GetString("DevicetypeReservedSystemDevices_0x3D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (System devices) ähnelt.
        /// </summary>
        public static string DevicetypeReservedSystemDevices_0x3E {
            get {
                return ResourceManager.GetString("DevicetypeReservedSystemDevices_0x3E", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (System devices) ähnelt.
        /// </summary>
        public static string DevicetypeReservedSystemDevices_0x3F {
            get {
                return ResourceManager.GetString("DevicetypeReservedSystemDevices_0x3F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved (Unidirectional Repeater) ähnelt.
        /// </summary>
        public static string DevicetypeReservedUnidirectionalRepeater {
            get {
                return ResourceManager.GetString("DevicetypeReservedUnidirectionalRepeater", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Room sensor ähnelt.
        /// </summary>
        public static string DevicetypeRoomSensor {
            get {
                return ResourceManager.GetString("DevicetypeRoomSensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Smoke detector ähnelt.
        /// </summary>
        public static string DevicetypeSmokeDetector {
            get {
                return ResourceManager.GetString("DevicetypeSmokeDetector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Steam ähnelt.
        /// </summary>
        public static string DevicetypeSteam {
            get {
                return ResourceManager.GetString("DevicetypeSteam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unknown ähnelt.
        /// </summary>
        public static string DevicetypeUnknown {
            get {
                return ResourceManager.GetString("DevicetypeUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Valve (gas or water) ähnelt.
        /// </summary>
        public static string DevicetypeValveGasWater {
            get {
                return ResourceManager.GetString("DevicetypeValveGasWater", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Warm Water ähnelt.
        /// </summary>
        public static string DevicetypeWarmWater {
            get {
                return ResourceManager.GetString("DevicetypeWarmWater", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Waste Water ähnelt.
        /// </summary>
        public static string DevicetypeWasteWater {
            get {
                return ResourceManager.GetString("DevicetypeWasteWater", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Water ähnelt.
        /// </summary>
        public static string DevicetypeWater {
            get {
                return ResourceManager.GetString("DevicetypeWater", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 12 digit BCD ähnelt.
        /// </summary>
        public static string DIFDataFieldBCD12Digit {
            get {
                return ResourceManager.GetString("DIFDataFieldBCD12Digit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 2 digit BCD ähnelt.
        /// </summary>
        public static string DIFDataFieldBCD2Digit {
            get {
                return ResourceManager.GetString("DIFDataFieldBCD2Digit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 4 digit BCD ähnelt.
        /// </summary>
        public static string DIFDataFieldBCD4Digit {
            get {
                return ResourceManager.GetString("DIFDataFieldBCD4Digit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 6 digit BCD ähnelt.
        /// </summary>
        public static string DIFDataFieldBCD6Digit {
            get {
                return ResourceManager.GetString("DIFDataFieldBCD6Digit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 8 digit BCD ähnelt.
        /// </summary>
        public static string DIFDataFieldBCD8Digit {
            get {
                return ResourceManager.GetString("DIFDataFieldBCD8Digit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 16 Bit Integer/binary ähnelt.
        /// </summary>
        public static string DIFDataFieldIntegerBinary16Bit {
            get {
                return ResourceManager.GetString("DIFDataFieldIntegerBinary16Bit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 24 Bit Integer/binary ähnelt.
        /// </summary>
        public static string DIFDataFieldIntegerBinary24Bit {
            get {
                return ResourceManager.GetString("DIFDataFieldIntegerBinary24Bit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 32 Bit Integer/binary ähnelt.
        /// </summary>
        public static string DIFDataFieldIntegerBinary32Bit {
            get {
                return ResourceManager.GetString("DIFDataFieldIntegerBinary32Bit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 48 Bit Integer/binary ähnelt.
        /// </summary>
        public static string DIFDataFieldIntegerBinary48Bit {
            get {
                return ResourceManager.GetString("DIFDataFieldIntegerBinary48Bit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 64 Bit Integer/binary ähnelt.
        /// </summary>
        public static string DIFDataFieldIntegerBinary64Bit {
            get {
                return ResourceManager.GetString("DIFDataFieldIntegerBinary64Bit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 8 Bit Integer/binary ähnelt.
        /// </summary>
        public static string DIFDataFieldIntegerBinary8Bit {
            get {
                return ResourceManager.GetString("DIFDataFieldIntegerBinary8Bit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Invalid ähnelt.
        /// </summary>
        public static string DIFDataFieldInvalid {
            get {
                return ResourceManager.GetString("DIFDataFieldInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No data ähnelt.
        /// </summary>
        public static string DIFDataFieldNoData {
            get {
                return ResourceManager.GetString("DIFDataFieldNoData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 32 Bit Real ähnelt.
        /// </summary>
        public static string DIFDataFieldReal32Bit {
            get {
                return ResourceManager.GetString("DIFDataFieldReal32Bit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Selection for Readout ähnelt.
        /// </summary>
        public static string DIFDataFieldSelectionForReadout {
            get {
                return ResourceManager.GetString("DIFDataFieldSelectionForReadout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Special Functions ähnelt.
        /// </summary>
        public static string DIFDataFieldSpecialFunctions {
            get {
                return ResourceManager.GetString("DIFDataFieldSpecialFunctions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Variable Length ähnelt.
        /// </summary>
        public static string DIFDataFieldVariableLength {
            get {
                return ResourceManager.GetString("DIFDataFieldVariableLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Instantaneous value ähnelt.
        /// </summary>
        public static string DIFFunctionInstantaneousValue {
            get {
                return ResourceManager.GetString("DIFFunctionInstantaneousValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Invalid ähnelt.
        /// </summary>
        public static string DIFFunctionInvalid {
            get {
                return ResourceManager.GetString("DIFFunctionInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximum value ähnelt.
        /// </summary>
        public static string DIFFunctionMaximumValue {
            get {
                return ResourceManager.GetString("DIFFunctionMaximumValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Minimum value ähnelt.
        /// </summary>
        public static string DIFFunctionMinimumValue {
            get {
                return ResourceManager.GetString("DIFFunctionMinimumValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Value during error state ähnelt.
        /// </summary>
        public static string DIFFunctionValueDuringErrorState {
            get {
                return ResourceManager.GetString("DIFFunctionValueDuringErrorState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Global readout request ähnelt.
        /// </summary>
        public static string DIFSpecialFunctionsGlobalReadoutRequest {
            get {
                return ResourceManager.GetString("DIFSpecialFunctionsGlobalReadoutRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Idle Filler ähnelt.
        /// </summary>
        public static string DIFSpecialFunctionsIdleFiller {
            get {
                return ResourceManager.GetString("DIFSpecialFunctionsIdleFiller", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Manufacturer specific data ähnelt.
        /// </summary>
        public static string DIFSpecialFunctionsManufacturerSpecificData {
            get {
                return ResourceManager.GetString("DIFSpecialFunctionsManufacturerSpecificData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Manufacturer specific data, more records follow in next datagram ähnelt.
        /// </summary>
        public static string DIFSpecialFunctionsManufacturerSpecificDataMoreRecordsFollowInNextDatagram {
            get {
                return ResourceManager.GetString("DIFSpecialFunctionsManufacturerSpecificDataMoreRecordsFollowInNextDatagram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DIFSpecialFunctionsReserved3F {
            get {
                return ResourceManager.GetString("DIFSpecialFunctionsReserved3F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DIFSpecialFunctionsReserved4F {
            get {
                return ResourceManager.GetString("DIFSpecialFunctionsReserved4F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DIFSpecialFunctionsReserved5F {
            get {
                return ResourceManager.GetString("DIFSpecialFunctionsReserved5F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string DIFSpecialFunctionsReserved6F {
            get {
                return ResourceManager.GetString("DIFSpecialFunctionsReserved6F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AES-128 Counter Mode ähnelt.
        /// </summary>
        public static string ELLEncryptionAES128CounterMode {
            get {
                return ResourceManager.GetString("ELLEncryptionAES128CounterMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No encryption ähnelt.
        /// </summary>
        public static string ELLEncryptionNoEncryption {
            get {
                return ResourceManager.GetString("ELLEncryptionNoEncryption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string ELLEncryptionReserved_0x2 {
            get {
                return ResourceManager.GetString("ELLEncryptionReserved_0x2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string ELLEncryptionReserved_0x3 {
            get {
                return ResourceManager.GetString("ELLEncryptionReserved_0x3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string ELLEncryptionReserved_0x4 {
            get {
                return ResourceManager.GetString("ELLEncryptionReserved_0x4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string ELLEncryptionReserved_0x5 {
            get {
                return ResourceManager.GetString("ELLEncryptionReserved_0x5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string ELLEncryptionReserved_0x6 {
            get {
                return ResourceManager.GetString("ELLEncryptionReserved_0x6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string ELLEncryptionReserved_0x7 {
            get {
                return ResourceManager.GetString("ELLEncryptionReserved_0x7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Complete Secondary Address ähnelt.
        /// </summary>
        public static string MbusDataTypesCompleteSecondaryAddress {
            get {
                return ResourceManager.GetString("MbusDataTypesCompleteSecondaryAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Date/Time types ähnelt.
        /// </summary>
        public static string MbusDataTypesDatetimeTypes {
            get {
                return ResourceManager.GetString("MbusDataTypesDatetimeTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enhanced Identification ähnelt.
        /// </summary>
        public static string MbusDataTypesEnhancedIdentification {
            get {
                return ResourceManager.GetString("MbusDataTypesEnhancedIdentification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LVAR/ISO-8859-1 Text ähnelt.
        /// </summary>
        public static string MbusDataTypesLVAR_ISO8859_1_Text {
            get {
                return ResourceManager.GetString("MbusDataTypesLVAR_ISO8859_1_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Type A: Integer/BCD ähnelt.
        /// </summary>
        public static string MbusDataTypesTypeA_IntegerBCD {
            get {
                return ResourceManager.GetString("MbusDataTypesTypeA_IntegerBCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Type B: Binary Integer ähnelt.
        /// </summary>
        public static string MbusDataTypesTypeB_BinaryInteger {
            get {
                return ResourceManager.GetString("MbusDataTypesTypeB_BinaryInteger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Type C: Unsigned Integer ähnelt.
        /// </summary>
        public static string MbusDataTypesTypeC_UnsignedInteger {
            get {
                return ResourceManager.GetString("MbusDataTypesTypeC_UnsignedInteger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Type D: Boolean ähnelt.
        /// </summary>
        public static string MbusDataTypesTypeD_Boolean {
            get {
                return ResourceManager.GetString("MbusDataTypesTypeD_Boolean", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Type E: (Obsolete) ähnelt.
        /// </summary>
        public static string MbusDataTypesTypeE_Obsolete {
            get {
                return ResourceManager.GetString("MbusDataTypesTypeE_Obsolete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Type F: Compound CP32 (date &amp; time) ähnelt.
        /// </summary>
        public static string MbusDataTypesTypeF_CompoundCP32_DateTime {
            get {
                return ResourceManager.GetString("MbusDataTypesTypeF_CompoundCP32_DateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Type G: Compound CP16 (date) ähnelt.
        /// </summary>
        public static string MbusDataTypesTypeG_CompoundCP16_Date {
            get {
                return ResourceManager.GetString("MbusDataTypesTypeG_CompoundCP16_Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Type H: Floating Point ähnelt.
        /// </summary>
        public static string MbusDataTypesTypeH_FloatingPoint {
            get {
                return ResourceManager.GetString("MbusDataTypesTypeH_FloatingPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Type I: Year down to second ähnelt.
        /// </summary>
        public static string MbusDataTypesTypeI_YearDownToSecond {
            get {
                return ResourceManager.GetString("MbusDataTypesTypeI_YearDownToSecond", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Type J: Time of day ähnelt.
        /// </summary>
        public static string MbusDataTypesTypeJ_TimeOfDay {
            get {
                return ResourceManager.GetString("MbusDataTypesTypeJ_TimeOfDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Type K: Daylight saving ähnelt.
        /// </summary>
        public static string MbusDataTypesTypeK_DaylightSaving {
            get {
                return ResourceManager.GetString("MbusDataTypesTypeK_DaylightSaving", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Type L: Listening window management ähnelt.
        /// </summary>
        public static string MbusDataTypesTypeL_ListeningWindowManagement {
            get {
                return ResourceManager.GetString("MbusDataTypesTypeL_ListeningWindowManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unknown ähnelt.
        /// </summary>
        public static string MbusDataTypesUnknown {
            get {
                return ResourceManager.GetString("MbusDataTypesUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abnormal Condition / Alarm ähnelt.
        /// </summary>
        public static string MbusStatusesAbnormalConditionAlarm {
            get {
                return ResourceManager.GetString("MbusStatusesAbnormalConditionAlarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Any Application Error ähnelt.
        /// </summary>
        public static string MbusStatusesAnyApplicationError {
            get {
                return ResourceManager.GetString("MbusStatusesAnyApplicationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Application Busy ähnelt.
        /// </summary>
        public static string MbusStatusesApplicationBusy {
            get {
                return ResourceManager.GetString("MbusStatusesApplicationBusy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No Error ähnelt.
        /// </summary>
        public static string MbusStatusesNoError {
            get {
                return ResourceManager.GetString("MbusStatusesNoError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Permanent Error ähnelt.
        /// </summary>
        public static string MbusStatusesPermanentError {
            get {
                return ResourceManager.GetString("MbusStatusesPermanentError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Power Low ähnelt.
        /// </summary>
        public static string MbusStatusesPowerLow {
            get {
                return ResourceManager.GetString("MbusStatusesPowerLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Specific to Manufacturer 1 ähnelt.
        /// </summary>
        public static string MbusStatusesSpecificToManufacturer1 {
            get {
                return ResourceManager.GetString("MbusStatusesSpecificToManufacturer1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Specific to Manufacturer 2 ähnelt.
        /// </summary>
        public static string MbusStatusesSpecificToManufacturer2 {
            get {
                return ResourceManager.GetString("MbusStatusesSpecificToManufacturer2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Specific to Manufacturer 3 ähnelt.
        /// </summary>
        public static string MbusStatusesSpecificToManufacturer3 {
            get {
                return ResourceManager.GetString("MbusStatusesSpecificToManufacturer3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Temporary Error ähnelt.
        /// </summary>
        public static string MbusStatusesTemporaryError {
            get {
                return ResourceManager.GetString("MbusStatusesTemporaryError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Acceleration ähnelt.
        /// </summary>
        public static string PhysicalQuantityAcceleration {
            get {
                return ResourceManager.GetString("PhysicalQuantityAcceleration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Area ähnelt.
        /// </summary>
        public static string PhysicalQuantityArea {
            get {
                return ResourceManager.GetString("PhysicalQuantityArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Area Density ähnelt.
        /// </summary>
        public static string PhysicalQuantityAreaDensity {
            get {
                return ResourceManager.GetString("PhysicalQuantityAreaDensity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Current ähnelt.
        /// </summary>
        public static string PhysicalQuantityCurrent {
            get {
                return ResourceManager.GetString("PhysicalQuantityCurrent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Energy ähnelt.
        /// </summary>
        public static string PhysicalQuantityEnergy {
            get {
                return ResourceManager.GetString("PhysicalQuantityEnergy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Force ähnelt.
        /// </summary>
        public static string PhysicalQuantityForce {
            get {
                return ResourceManager.GetString("PhysicalQuantityForce", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Frequency ähnelt.
        /// </summary>
        public static string PhysicalQuantityFrequency {
            get {
                return ResourceManager.GetString("PhysicalQuantityFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Heat Capacity ähnelt.
        /// </summary>
        public static string PhysicalQuantityHeatCapacity {
            get {
                return ResourceManager.GetString("PhysicalQuantityHeatCapacity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Heat Coefficient ähnelt.
        /// </summary>
        public static string PhysicalQuantityHeatCoefficient {
            get {
                return ResourceManager.GetString("PhysicalQuantityHeatCoefficient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Heat Flux Density ähnelt.
        /// </summary>
        public static string PhysicalQuantityHeatFluxDensity {
            get {
                return ResourceManager.GetString("PhysicalQuantityHeatFluxDensity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Length ähnelt.
        /// </summary>
        public static string PhysicalQuantityLength {
            get {
                return ResourceManager.GetString("PhysicalQuantityLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Linear Density ähnelt.
        /// </summary>
        public static string PhysicalQuantityLinearDensity {
            get {
                return ResourceManager.GetString("PhysicalQuantityLinearDensity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mass ähnelt.
        /// </summary>
        public static string PhysicalQuantityMass {
            get {
                return ResourceManager.GetString("PhysicalQuantityMass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mass Density ähnelt.
        /// </summary>
        public static string PhysicalQuantityMassDensity {
            get {
                return ResourceManager.GetString("PhysicalQuantityMassDensity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mass Flow ähnelt.
        /// </summary>
        public static string PhysicalQuantityMassFlow {
            get {
                return ResourceManager.GetString("PhysicalQuantityMassFlow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die None ähnelt.
        /// </summary>
        public static string PhysicalQuantityNone {
            get {
                return ResourceManager.GetString("PhysicalQuantityNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Power ähnelt.
        /// </summary>
        public static string PhysicalQuantityPower {
            get {
                return ResourceManager.GetString("PhysicalQuantityPower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pressure ähnelt.
        /// </summary>
        public static string PhysicalQuantityPressure {
            get {
                return ResourceManager.GetString("PhysicalQuantityPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Specific Energy ähnelt.
        /// </summary>
        public static string PhysicalQuantitySpecificEnergy {
            get {
                return ResourceManager.GetString("PhysicalQuantitySpecificEnergy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Specific Energy ähnelt.
        /// </summary>
        public static string PhysicalQuantitySpecificEnergyDescription {
            get {
                return ResourceManager.GetString("PhysicalQuantitySpecificEnergyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Specific Volume ähnelt.
        /// </summary>
        public static string PhysicalQuantitySpecificHeatCapacity {
            get {
                return ResourceManager.GetString("PhysicalQuantitySpecificHeatCapacity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speed ähnelt.
        /// </summary>
        public static string PhysicalQuantitySpeed {
            get {
                return ResourceManager.GetString("PhysicalQuantitySpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Temperature ähnelt.
        /// </summary>
        public static string PhysicalQuantityTemperature {
            get {
                return ResourceManager.GetString("PhysicalQuantityTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Thermal Conductivity ähnelt.
        /// </summary>
        public static string PhysicalQuantityThermalConductivity {
            get {
                return ResourceManager.GetString("PhysicalQuantityThermalConductivity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Time ähnelt.
        /// </summary>
        public static string PhysicalQuantityTime {
            get {
                return ResourceManager.GetString("PhysicalQuantityTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Undefined ähnelt.
        /// </summary>
        public static string PhysicalQuantityUndefined {
            get {
                return ResourceManager.GetString("PhysicalQuantityUndefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unknown ähnelt.
        /// </summary>
        public static string PhysicalQuantityUnknown {
            get {
                return ResourceManager.GetString("PhysicalQuantityUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Voltage ähnelt.
        /// </summary>
        public static string PhysicalQuantityVoltage {
            get {
                return ResourceManager.GetString("PhysicalQuantityVoltage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volume ähnelt.
        /// </summary>
        public static string PhysicalQuantityVolume {
            get {
                return ResourceManager.GetString("PhysicalQuantityVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volume Flow ähnelt.
        /// </summary>
        public static string PhysicalQuantityVolumeFlow {
            get {
                return ResourceManager.GetString("PhysicalQuantityVolumeFlow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Amber ähnelt.
        /// </summary>
        public static string ReceiverTypeAmber {
            get {
                return ResourceManager.GetString("ReceiverTypeAmber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ENgelmann ähnelt.
        /// </summary>
        public static string ReceiverTypeEngelmann {
            get {
                return ResourceManager.GetString("ReceiverTypeEngelmann", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hydrometer ähnelt.
        /// </summary>
        public static string ReceiverTypeHydrometer {
            get {
                return ResourceManager.GetString("ReceiverTypeHydrometer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die M-Bus network ähnelt.
        /// </summary>
        public static string ReceiverTypeMbusNetwork {
            get {
                return ResourceManager.GetString("ReceiverTypeMbusNetwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die M-Bus serial ähnelt.
        /// </summary>
        public static string ReceiverTypeMbusSerial {
            get {
                return ResourceManager.GetString("ReceiverTypeMbusSerial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rac ähnelt.
        /// </summary>
        public static string ReceiverTypeRac {
            get {
                return ResourceManager.GetString("ReceiverTypeRac", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rac USB ähnelt.
        /// </summary>
        public static string ReceiverTypeRacUsb {
            get {
                return ResourceManager.GetString("ReceiverTypeRacUsb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Accumulation of abs value for both positive and negative contribution, absolute count ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionAccumulationofabsvalueforbothpositiveandnegativecontributionabsolutecount {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionAccumulationofabsvalueforbothpositiveandnegativecontributionabsolutecount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die accumulation of abs value only if negative contributions, Backward flow ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionaccumulationofabsvalueonlyifnegativecontributionsBackwardflow {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionaccumulationofabsvalueonlyifnegativecontributionsBackwardflow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die accumulation only if positive contributions, Forward flow, contribution ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionaccumulationonlyifpositivecontributionsForwardflowcontribution {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionaccumulationonlyifpositivecontributionsForwardflowcontribution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Additive correction constant ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionAdditivecorrectionconstant {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionAdditivecorrectionconstant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die at Neutral (N) ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionatNeutralN {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionatNeutralN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die at Phase L1 ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionatPhaseL1 {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionatPhaseL1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die at Phase L2 ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionatPhaseL2 {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionatPhaseL2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die at Phase L3 ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionatPhaseL3 {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionatPhaseL3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Begin of first ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionBeginoffirst {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionBeginoffirst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Begin of first / lower limit exceed ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionBeginoffirstlowerlimitexceed {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionBeginoffirstlowerlimitexceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Begin of first / upper limit exceed ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionBeginoffirstupperlimitexceed {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionBeginoffirstupperlimitexceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Begin of last ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionBeginoflast {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionBeginoflast", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Begin of last / lower limit exceed ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionBeginoflastlowerlimitexceed {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionBeginoflastlowerlimitexceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Begin of last / upper limit exceed ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionBeginoflastupperlimitexceed {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionBeginoflastupperlimitexceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die between Phase L1 and L2 ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionbetweenPhaseL1andL2 {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionbetweenPhaseL1andL2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die between Phase L2 and L3 ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionbetweenPhaseL2andL3 {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionbetweenPhaseL2andL3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die between Phase L3 and L1 ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionbetweenPhaseL3andL1 {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionbetweenPhaseL3andL1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Compact profile without registers ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionCompactprofilewithoutregisters {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionCompactprofilewithoutregisters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Compact profile with registers ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionCompactprofilewithregisters {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionCompactprofilewithregisters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Data class not implemented ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionDataclassnotimplemented {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionDataclassnotimplemented", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Data error ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionDataerror {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionDataerror", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Data overflow ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionDataoverflow {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionDataoverflow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Data size not implemented ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionDatasizenotimplemented {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionDatasizenotimplemented", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Data underflow ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionDataunderflow {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionDataunderflow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Duration of first ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionDurationoffirst {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionDurationoffirst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Duration of first / lower limit exceed ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionDurationoffirstlowerlimitexceed {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionDurationoffirstlowerlimitexceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Duration of first / upper limit exceed ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionDurationoffirstupperlimitexceed {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionDurationoffirstupperlimitexceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Duration of last ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionDurationoflast {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionDurationoflast", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Duration of last / lower limit exceed ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionDurationoflastlowerlimitexceed {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionDurationoflastlowerlimitexceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Duration of last / upper limit exceed ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionDurationoflastupperlimitexceed {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionDurationoflastupperlimitexceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die End of first ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionEndoffirst {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionEndoffirst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die End of first / lower limit exceed ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionEndoffirstlowerlimitexceed {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionEndoffirstlowerlimitexceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die End of first / upper limit exceed ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionEndoffirstupperlimitexceed {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionEndoffirstupperlimitexceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die End of last ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionEndoflast {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionEndoflast", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die End of last / lower limit exceed ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionEndoflastlowerlimitexceed {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionEndoflastlowerlimitexceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die End of last / upper limit exceed ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionEndoflastupperlimitexceed {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionEndoflastupperlimitexceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Extension of orthogonal VIF-Codes ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionExtensionoforthogonalVIFECodes {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionExtensionoforthogonalVIFECodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Function not implemented ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionFunctionnotimplemented {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionFunctionnotimplemented", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die future value ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionFuturevalue {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionFuturevalue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ILLEGAL VIF EXPONENT ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionIllegalVIFExponent {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionIllegalVIFExponent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ILLEGAL VIF GROUP ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionIllegalVIFGroup {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionIllegalVIFGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die increment per input pulse on input channel #0 ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionincrementperinputpulseoninputchannel0 {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionincrementperinputpulseoninputchannel0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die increment per input pulse on input channel #1 ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionincrementperinputpulseoninputchannel1 {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionincrementperinputpulseoninputchannel1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die increment per output pulse on output channel #0 ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionincrementperoutputpulseonoutputchannel0 {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionincrementperoutputpulseonoutputchannel0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die increment per output pulse on output channel #1 ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionincrementperoutputpulseonoutputchannel1 {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionincrementperoutputpulseonoutputchannel1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leakage values ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionLeakagevalues {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionLeakagevalues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die lower limit value ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionlowerlimitvalue {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionlowerlimitvalue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Multiplicative correction factor for value (not unit) ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionMultiplicativecorrectionfactorforvaluenotunit {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionMultiplicativecorrectionfactorforvaluenotunit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die multiplied by s ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionmultipliedbys {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionmultipliedbys", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die multiplied by s/A ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionmultipliedbysA {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionmultipliedbysA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die multiplied by s/V ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionmultipliedbysV {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionmultipliedbysV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Next VIFEs and data of this block are manufacturer specific ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionNextVIFEsanddataofthisblockaremanufacturerspecific {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionNextVIFEsanddataofthisblockaremanufacturerspecific", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No data available (undefined value) ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionNodataavailableundefinedvalue {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionNodataavailableundefinedvalue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No Error ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionNoError {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionNoError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nr exceeds of lower limit ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionNrexceedsoflowerlimit {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionNrexceedsoflowerlimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nr exceeds of upper limit ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionNrexceedsofupperlimit {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionNrexceedsofupperlimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OBIS-declaration / data type C follows in case of binary coding ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionOBISdeclarationdatatypeCfollowsincaseofbinarycoding {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionOBISdeclarationdatatypeCfollowsincaseofbinarycoding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Overflow Values ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionOverflowValues {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionOverflowValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die per Ampère ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionperAAmpere {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionperAAmpere", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die per day ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionperday {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionperday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die per GJ ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionperGJ {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionperGJ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die per hour ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionperhour {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionperhour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die per kg ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionperkg {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionperkg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die per Kelvin ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionperKKelvin {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionperKKelvin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die per Kelvin/liter ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionperKlKelvinliter {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionperKlKelvinliter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die per kW ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionperkW {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionperkW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die per kWh ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionperkWh {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionperkWh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die per liter ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionperliter {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionperliter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die per m³ ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionperm3 {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionperm3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die per minute ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionperminute {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionperminute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die per month ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionpermonth {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionpermonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die per revolution measurement ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionperrevolutionmeasurement {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionperrevolutionmeasurement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die per second ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionpersecond {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionpersecond", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die per Volt ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionperVVolt {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionperVVolt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die per week ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionperweek {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionperweek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die per year ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionperyear {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionperyear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Premature end of record ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionPrematureendofrecord {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionPrematureendofrecord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reserved ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionReserved {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionReserved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die reserved for alternate (non-metric) unit system ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionreservedforalternatenonmetricunitsystem {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionreservedforalternatenonmetricunitsystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Standard-conform data content ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionStandardconformdatacontent {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionStandardconformdatacontent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die START OF ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionStartof {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionStartof", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die storage number not implemented ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionStoragenumbernotimplemented {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionStoragenumbernotimplemented", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die tariff number not implemented ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionTariffnumbernotimplemented {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionTariffnumbernotimplemented", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Too many DIFEs ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionToomanyDIFEs {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionToomanyDIFEs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Too many VIFEs ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionToomanyVIFEs {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionToomanyVIFEs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die unimplemented Action ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionUnimplementedAction {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionUnimplementedAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die unit number not implemented ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionUnitnumbernotimplemented {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionUnitnumbernotimplemented", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die upper limit value ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionupperlimitvalue {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionupperlimitvalue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Value at base conditions ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionValueatbaseconditions {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionValueatbaseconditions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Value during lower limit exceed ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionValueduringlowerlimitexceed {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionValueduringlowerlimitexceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Value during upper limit exceed ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionValueduringupperlimitexceed {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionValueduringupperlimitexceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VIF contains uncorrected unit instead of corrected unit ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionVIFcontainsuncorrectedunitinsteadofcorrectedunit {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionVIFcontainsuncorrectedunitinsteadofcorrectedunit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VIF-DIF mismatch ähnelt.
        /// </summary>
        public static string VIFCombinableDescriptionVIFDIFmismatch {
            get {
                return ResourceManager.GetString("VIFCombinableDescriptionVIFDIFmismatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Developer access (changing of type approved or custody relevant parameters) ähnelt.
        /// </summary>
        public static string VIFDescriptionAccessCodeDeveloper {
            get {
                return ResourceManager.GetString("VIFDescriptionAccessCodeDeveloper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Operator access (changing of configuration for start-up) ähnelt.
        /// </summary>
        public static string VIFDescriptionAccessCodeOperator {
            get {
                return ResourceManager.GetString("VIFDescriptionAccessCodeOperator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Systemoperator access (changing of configuration, e.g. cycle time of fabrication number display ) ähnelt.
        /// </summary>
        public static string VIFDescriptionAccessCodeSYSOP {
            get {
                return ResourceManager.GetString("VIFDescriptionAccessCodeSYSOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die User access (Enable/Disable of transmission path, changing of values like tariff) ähnelt.
        /// </summary>
        public static string VIFDescriptionAccessCodeUser {
            get {
                return ResourceManager.GetString("VIFDescriptionAccessCodeUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die access number ähnelt.
        /// </summary>
        public static string VIFDescriptionAccessNumber {
            get {
                return ResourceManager.GetString("VIFDescriptionAccessNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die duration ähnelt.
        /// </summary>
        public static string VIFDescriptionActualityDuration {
            get {
                return ResourceManager.GetString("VIFDescriptionActualityDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die any VIF ähnelt.
        /// </summary>
        public static string VIFDescriptionAnyVIF {
            get {
                return ResourceManager.GetString("VIFDescriptionAnyVIF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Apparent Energy ähnelt.
        /// </summary>
        public static string VIFDescriptionApparentEnergy {
            get {
                return ResourceManager.GetString("VIFDescriptionApparentEnergy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Apparent Power ähnelt.
        /// </summary>
        public static string VIFDescriptionApparentPower {
            get {
                return ResourceManager.GetString("VIFDescriptionApparentPower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die averaging duration ähnelt.
        /// </summary>
        public static string VIFDescriptionAveragingduration {
            get {
                return ResourceManager.GetString("VIFDescriptionAveragingduration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die baudrate ähnelt.
        /// </summary>
        public static string VIFDescriptionBaudrate {
            get {
                return ResourceManager.GetString("VIFDescriptionBaudrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die bus address ähnelt.
        /// </summary>
        public static string VIFDescriptionBusAddress {
            get {
                return ResourceManager.GetString("VIFDescriptionBusAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die cold / warm temperature limit ähnelt.
        /// </summary>
        public static string VIFDescriptionColdWarmTemperatureLimit {
            get {
                return ResourceManager.GetString("VIFDescriptionColdWarmTemperatureLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die control signal ähnelt.
        /// </summary>
        public static string VIFDescriptionControlSignal {
            get {
                return ResourceManager.GetString("VIFDescriptionControlSignal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die credit ähnelt.
        /// </summary>
        public static string VIFDescriptionCredit {
            get {
                return ResourceManager.GetString("VIFDescriptionCredit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cumulation counter ähnelt.
        /// </summary>
        public static string VIFDescriptionCumulationCounter {
            get {
                return ResourceManager.GetString("VIFDescriptionCumulationCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cumulation count max power ähnelt.
        /// </summary>
        public static string VIFDescriptionCumulationCountMaxPower {
            get {
                return ResourceManager.GetString("VIFDescriptionCumulationCountMaxPower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die current ähnelt.
        /// </summary>
        public static string VIFDescriptionCurrent {
            get {
                return ResourceManager.GetString("VIFDescriptionCurrent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die customer location ähnelt.
        /// </summary>
        public static string VIFDescriptionCustomerLocation {
            get {
                return ResourceManager.GetString("VIFDescriptionCustomerLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die customer Nr ähnelt.
        /// </summary>
        public static string VIFDescriptionCustomerNr {
            get {
                return ResourceManager.GetString("VIFDescriptionCustomerNr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die data container for manufacturer specific protocoll ähnelt.
        /// </summary>
        public static string VIFDescriptionDatacontainerformanufacturerspecificprotocoll {
            get {
                return ResourceManager.GetString("VIFDescriptionDatacontainerformanufacturerspecificprotocoll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die data container for wireless M-Bus protocol ähnelt.
        /// </summary>
        public static string VIFDescriptionDatacontainerforwirelessMBusprotocol {
            get {
                return ResourceManager.GetString("VIFDescriptionDatacontainerforwirelessMBusprotocol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Date and Time of Battery Change ähnelt.
        /// </summary>
        public static string VIFDescriptionDateandTimeofBatteryChange {
            get {
                return ResourceManager.GetString("VIFDescriptionDateandTimeofBatteryChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Daylightsavings / Type K ähnelt.
        /// </summary>
        public static string VIFDescriptionDaylightsavingsTypeK {
            get {
                return ResourceManager.GetString("VIFDescriptionDaylightsavingsTypeK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Day of Week ähnelt.
        /// </summary>
        public static string VIFDescriptionDayofWeek {
            get {
                return ResourceManager.GetString("VIFDescriptionDayofWeek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die debit ähnelt.
        /// </summary>
        public static string VIFDescriptionDebit {
            get {
                return ResourceManager.GetString("VIFDescriptionDebit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die deprecated Cold / Warm Temperature Limit ähnelt.
        /// </summary>
        public static string VIFDescriptiondeprecatedColdWarmTemperatureLimit {
            get {
                return ResourceManager.GetString("VIFDescriptiondeprecatedColdWarmTemperatureLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die deprecated External Temperature ähnelt.
        /// </summary>
        public static string VIFDescriptiondeprecatedExternalTemperature {
            get {
                return ResourceManager.GetString("VIFDescriptiondeprecatedExternalTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die deprecated Flow Temperature ähnelt.
        /// </summary>
        public static string VIFDescriptiondeprecatedFlowTemperature {
            get {
                return ResourceManager.GetString("VIFDescriptiondeprecatedFlowTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die deprecated Return Temperature ähnelt.
        /// </summary>
        public static string VIFDescriptiondeprecatedReturnTemperature {
            get {
                return ResourceManager.GetString("VIFDescriptiondeprecatedReturnTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die deprecated Temperature Difference ähnelt.
        /// </summary>
        public static string VIFDescriptiondeprecatedTemperatureDifference {
            get {
                return ResourceManager.GetString("VIFDescriptiondeprecatedTemperatureDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die deprecated Volume ähnelt.
        /// </summary>
        public static string VIFDescriptiondeprecatedVolume {
            get {
                return ResourceManager.GetString("VIFDescriptiondeprecatedVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die deprecated Volume Flow ähnelt.
        /// </summary>
        public static string VIFDescriptiondeprecatedVolumeFlow {
            get {
                return ResourceManager.GetString("VIFDescriptiondeprecatedVolumeFlow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die device type ähnelt.
        /// </summary>
        public static string VIFDescriptionDevicetype {
            get {
                return ResourceManager.GetString("VIFDescriptionDevicetype", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die digital Input (binary) ähnelt.
        /// </summary>
        public static string VIFDescriptionDigitalInputbinary {
            get {
                return ResourceManager.GetString("VIFDescriptionDigitalInputbinary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die digital Output (binary) ähnelt.
        /// </summary>
        public static string VIFDescriptionDigitalOutputbinary {
            get {
                return ResourceManager.GetString("VIFDescriptionDigitalOutputbinary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die duration of tariff ähnelt.
        /// </summary>
        public static string VIFDescriptionDurationofTariff {
            get {
                return ResourceManager.GetString("VIFDescriptionDurationofTariff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die duration since last Cumulation ähnelt.
        /// </summary>
        public static string VIFDescriptionDurationsincelastCumulation {
            get {
                return ResourceManager.GetString("VIFDescriptionDurationsincelastCumulation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die duration since last readout ähnelt.
        /// </summary>
        public static string VIFDescriptionDurationsincelastreadout {
            get {
                return ResourceManager.GetString("VIFDescriptionDurationsincelastreadout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die energy ähnelt.
        /// </summary>
        public static string VIFDescriptionEnergy {
            get {
                return ResourceManager.GetString("VIFDescriptionEnergy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die enhanced identification ähnelt.
        /// </summary>
        public static string VIFDescriptionEnhancedIdentification {
            get {
                return ResourceManager.GetString("VIFDescriptionEnhancedIdentification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die error flags (binary ähnelt.
        /// </summary>
        public static string VIFDescriptionErrorFlagsbinary {
            get {
                return ResourceManager.GetString("VIFDescriptionErrorFlagsbinary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die error mask ähnelt.
        /// </summary>
        public static string VIFDescriptionErrorMask {
            get {
                return ResourceManager.GetString("VIFDescriptionErrorMask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die external Temperature ähnelt.
        /// </summary>
        public static string VIFDescriptionExternalTemperature {
            get {
                return ResourceManager.GetString("VIFDescriptionExternalTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fabrication number ähnelt.
        /// </summary>
        public static string VIFDescriptionFabricationNumber {
            get {
                return ResourceManager.GetString("VIFDescriptionFabricationNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die firmware version nr. ähnelt.
        /// </summary>
        public static string VIFDescriptionFirmwareVersionNr {
            get {
                return ResourceManager.GetString("VIFDescriptionFirmwareVersionNr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die first storage nr. ähnelt.
        /// </summary>
        public static string VIFDescriptionFirstStorageNr {
            get {
                return ResourceManager.GetString("VIFDescriptionFirstStorageNr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die flow temperature ähnelt.
        /// </summary>
        public static string VIFDescriptionFlowTemperature {
            get {
                return ResourceManager.GetString("VIFDescriptionFlowTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die frequency ähnelt.
        /// </summary>
        public static string VIFDescriptionFrequency {
            get {
                return ResourceManager.GetString("VIFDescriptionFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die hardware version nr. ähnelt.
        /// </summary>
        public static string VIFDescriptionHardwareVersionNr {
            get {
                return ResourceManager.GetString("VIFDescriptionHardwareVersionNr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die heat cost allocator ähnelt.
        /// </summary>
        public static string VIFDescriptionHeatCostAllocator {
            get {
                return ResourceManager.GetString("VIFDescriptionHeatCostAllocator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die last storage nr. ähnelt.
        /// </summary>
        public static string VIFDescriptionLastStorageNr {
            get {
                return ResourceManager.GetString("VIFDescriptionLastStorageNr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Listening windows management / Type L ähnelt.
        /// </summary>
        public static string VIFDescriptionListeningwindowsmanagementTypeL {
            get {
                return ResourceManager.GetString("VIFDescriptionListeningwindowsmanagementTypeL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die manufacturer ähnelt.
        /// </summary>
        public static string VIFDescriptionManufacturer {
            get {
                return ResourceManager.GetString("VIFDescriptionManufacturer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die manufacturer specific ähnelt.
        /// </summary>
        public static string VIFDescriptionManufacturerspecific {
            get {
                return ResourceManager.GetString("VIFDescriptionManufacturerspecific", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mass ähnelt.
        /// </summary>
        public static string VIFDescriptionMass {
            get {
                return ResourceManager.GetString("VIFDescriptionMass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mass flow ähnelt.
        /// </summary>
        public static string VIFDescriptionMassFlow {
            get {
                return ResourceManager.GetString("VIFDescriptionMassFlow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die model version ähnelt.
        /// </summary>
        public static string VIFDescriptionModelVersion {
            get {
                return ResourceManager.GetString("VIFDescriptionModelVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die none ähnelt.
        /// </summary>
        public static string VIFDescriptionNone {
            get {
                return ResourceManager.GetString("VIFDescriptionNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die no VIF ähnelt.
        /// </summary>
        public static string VIFDescriptionNoVIF {
            get {
                return ResourceManager.GetString("VIFDescriptionNoVIF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die number of meter stops ähnelt.
        /// </summary>
        public static string VIFDescriptionNumberOfMeterStops {
            get {
                return ResourceManager.GetString("VIFDescriptionNumberOfMeterStops", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die on time ähnelt.
        /// </summary>
        public static string VIFDescriptionOnTime {
            get {
                return ResourceManager.GetString("VIFDescriptionOnTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die operating time ähnelt.
        /// </summary>
        public static string VIFDescriptionOperatingTime {
            get {
                return ResourceManager.GetString("VIFDescriptionOperatingTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die operating time battery ähnelt.
        /// </summary>
        public static string VIFDescriptionOperatingTimeBattery {
            get {
                return ResourceManager.GetString("VIFDescriptionOperatingTimeBattery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die operator specific data ähnelt.
        /// </summary>
        public static string VIFDescriptionOperatorspecificdata {
            get {
                return ResourceManager.GetString("VIFDescriptionOperatorspecificdata", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parameter set identification ähnelt.
        /// </summary>
        public static string VIFDescriptionParametersetidentification {
            get {
                return ResourceManager.GetString("VIFDescriptionParametersetidentification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die password ähnelt.
        /// </summary>
        public static string VIFDescriptionPassword {
            get {
                return ResourceManager.GetString("VIFDescriptionPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die period of nominal data transmissions ähnelt.
        /// </summary>
        public static string VIFDescriptionPeriodofnominaldatatransmissions {
            get {
                return ResourceManager.GetString("VIFDescriptionPeriodofnominaldatatransmissions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die period of tariff ähnelt.
        /// </summary>
        public static string VIFDescriptionPeriodofTariff {
            get {
                return ResourceManager.GetString("VIFDescriptionPeriodofTariff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Phase U/I ähnelt.
        /// </summary>
        public static string VIFDescriptionPhaseUI {
            get {
                return ResourceManager.GetString("VIFDescriptionPhaseUI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Phase U/U ähnelt.
        /// </summary>
        public static string VIFDescriptionPhaseUU {
            get {
                return ResourceManager.GetString("VIFDescriptionPhaseUU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die plain ASCII VIF ähnelt.
        /// </summary>
        public static string VIFDescriptionPlainASCIIVIF {
            get {
                return ResourceManager.GetString("VIFDescriptionPlainASCIIVIF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die power ähnelt.
        /// </summary>
        public static string VIFDescriptionPower {
            get {
                return ResourceManager.GetString("VIFDescriptionPower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die pressure ähnelt.
        /// </summary>
        public static string VIFDescriptionPressure {
            get {
                return ResourceManager.GetString("VIFDescriptionPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reactive Energy ähnelt.
        /// </summary>
        public static string VIFDescriptionReactiveEnergy {
            get {
                return ResourceManager.GetString("VIFDescriptionReactiveEnergy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die reactive power ähnelt.
        /// </summary>
        public static string VIFDescriptionReactivepower {
            get {
                return ResourceManager.GetString("VIFDescriptionReactivepower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die relative humidity ähnelt.
        /// </summary>
        public static string VIFDescriptionRelativehumidity {
            get {
                return ResourceManager.GetString("VIFDescriptionRelativehumidity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Remaining Battery Lifetime ähnelt.
        /// </summary>
        public static string VIFDescriptionRemainingBatteryLifetime {
            get {
                return ResourceManager.GetString("VIFDescriptionRemainingBatteryLifetime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die remote control ähnelt.
        /// </summary>
        public static string VIFDescriptionRemotecontrol {
            get {
                return ResourceManager.GetString("VIFDescriptionRemotecontrol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die reserved ähnelt.
        /// </summary>
        public static string VIFDescriptionReserved {
            get {
                return ResourceManager.GetString("VIFDescriptionReserved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die reset counter ähnelt.
        /// </summary>
        public static string VIFDescriptionResetCounter {
            get {
                return ResourceManager.GetString("VIFDescriptionResetCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die response delaytime ähnelt.
        /// </summary>
        public static string VIFDescriptionResponseDelaytime {
            get {
                return ResourceManager.GetString("VIFDescriptionResponseDelaytime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die retry ähnelt.
        /// </summary>
        public static string VIFDescriptionRetry {
            get {
                return ResourceManager.GetString("VIFDescriptionRetry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die return temperature ähnelt.
        /// </summary>
        public static string VIFDescriptionReturnTemperature {
            get {
                return ResourceManager.GetString("VIFDescriptionReturnTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RF level units ähnelt.
        /// </summary>
        public static string VIFDescriptionRFlevelunits {
            get {
                return ResourceManager.GetString("VIFDescriptionRFlevelunits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die security key ähnelt.
        /// </summary>
        public static string VIFDescriptionSecuritykey {
            get {
                return ResourceManager.GetString("VIFDescriptionSecuritykey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die size of storage ähnelt.
        /// </summary>
        public static string VIFDescriptionSizeofStorage {
            get {
                return ResourceManager.GetString("VIFDescriptionSizeofStorage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die software version nr. ähnelt.
        /// </summary>
        public static string VIFDescriptionSoftwareVersionNr {
            get {
                return ResourceManager.GetString("VIFDescriptionSoftwareVersionNr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die special supplier info ähnelt.
        /// </summary>
        public static string VIFDescriptionSpecialSupplierInfo {
            get {
                return ResourceManager.GetString("VIFDescriptionSpecialSupplierInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die start of tariff ähnelt.
        /// </summary>
        public static string VIFDescriptionStartofTariff {
            get {
                return ResourceManager.GetString("VIFDescriptionStartofTariff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die state of parameter activation ähnelt.
        /// </summary>
        public static string VIFDescriptionStateofParameterActivation {
            get {
                return ResourceManager.GetString("VIFDescriptionStateofParameterActivation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die storage interval ähnelt.
        /// </summary>
        public static string VIFDescriptionStorageInterval {
            get {
                return ResourceManager.GetString("VIFDescriptionStorageInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die table FB ähnelt.
        /// </summary>
        public static string VIFDescriptionTableFB {
            get {
                return ResourceManager.GetString("VIFDescriptionTableFB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die table FD ähnelt.
        /// </summary>
        public static string VIFDescriptionTableFD {
            get {
                return ResourceManager.GetString("VIFDescriptionTableFD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die temperature difference ähnelt.
        /// </summary>
        public static string VIFDescriptionTemperatureDifference {
            get {
                return ResourceManager.GetString("VIFDescriptionTemperatureDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die time point / date ähnelt.
        /// </summary>
        public static string VIFDescriptionTimePoint {
            get {
                return ResourceManager.GetString("VIFDescriptionTimePoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die time point / day change ähnelt.
        /// </summary>
        public static string VIFDescriptionTimePointofDayChange {
            get {
                return ResourceManager.GetString("VIFDescriptionTimePointofDayChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die time point / second ähnelt.
        /// </summary>
        public static string VIFDescriptionTimePointsecond {
            get {
                return ResourceManager.GetString("VIFDescriptionTimePointsecond", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die unique message identification ähnelt.
        /// </summary>
        public static string VIFDescriptionUniquemessageidentification {
            get {
                return ResourceManager.GetString("VIFDescriptionUniquemessageidentification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die voltage ähnelt.
        /// </summary>
        public static string VIFDescriptionVoltage {
            get {
                return ResourceManager.GetString("VIFDescriptionVoltage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die volume ähnelt.
        /// </summary>
        public static string VIFDescriptionVolume {
            get {
                return ResourceManager.GetString("VIFDescriptionVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die volume flow ähnelt.
        /// </summary>
        public static string VIFDescriptionVolumeFlow {
            get {
                return ResourceManager.GetString("VIFDescriptionVolumeFlow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die week number ähnelt.
        /// </summary>
        public static string VIFDescriptionWeekNumber {
            get {
                return ResourceManager.GetString("VIFDescriptionWeekNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Currency ähnelt.
        /// </summary>
        public static string VIFUnitGroupCurrency {
            get {
                return ResourceManager.GetString("VIFUnitGroupCurrency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Current ähnelt.
        /// </summary>
        public static string VIFUnitGroupCurrent {
            get {
                return ResourceManager.GetString("VIFUnitGroupCurrent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Date/Time ähnelt.
        /// </summary>
        public static string VIFUnitGroupDatetime {
            get {
                return ResourceManager.GetString("VIFUnitGroupDatetime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Duration ähnelt.
        /// </summary>
        public static string VIFUnitGroupDuration {
            get {
                return ResourceManager.GetString("VIFUnitGroupDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Energy ähnelt.
        /// </summary>
        public static string VIFUnitGroupEnergy {
            get {
                return ResourceManager.GetString("VIFUnitGroupEnergy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Frequency ähnelt.
        /// </summary>
        public static string VIFUnitGroupFrequency {
            get {
                return ResourceManager.GetString("VIFUnitGroupFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Humidity ähnelt.
        /// </summary>
        public static string VIFUnitGroupHumidity {
            get {
                return ResourceManager.GetString("VIFUnitGroupHumidity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mass ähnelt.
        /// </summary>
        public static string VIFUnitGroupMass {
            get {
                return ResourceManager.GetString("VIFUnitGroupMass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mass Flow ähnelt.
        /// </summary>
        public static string VIFUnitGroupMassFlow {
            get {
                return ResourceManager.GetString("VIFUnitGroupMassFlow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die (no group) ähnelt.
        /// </summary>
        public static string VIFUnitGroupNoGroup {
            get {
                return ResourceManager.GetString("VIFUnitGroupNoGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Power ähnelt.
        /// </summary>
        public static string VIFUnitGroupPower {
            get {
                return ResourceManager.GetString("VIFUnitGroupPower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pressure ähnelt.
        /// </summary>
        public static string VIFUnitGroupPressure {
            get {
                return ResourceManager.GetString("VIFUnitGroupPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Temperature ähnelt.
        /// </summary>
        public static string VIFUnitGroupTemperature {
            get {
                return ResourceManager.GetString("VIFUnitGroupTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Voltage ähnelt.
        /// </summary>
        public static string VIFUnitGroupVoltage {
            get {
                return ResourceManager.GetString("VIFUnitGroupVoltage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volume ähnelt.
        /// </summary>
        public static string VIFUnitGroupVolume {
            get {
                return ResourceManager.GetString("VIFUnitGroupVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volume Flow ähnelt.
        /// </summary>
        public static string VIFUnitGroupVolumeFlow {
            get {
                return ResourceManager.GetString("VIFUnitGroupVolumeFlow", resourceCulture);
            }
        }
    }
}
