using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LorlaLia.Domain.Materials;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Measurements;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Xml;
using Microsoft.Practices.Prism.Events;
using Xunit;

namespace Materials.Tests
{
    /// <summary>
    /// The sheet, edging and hardware libraries built from the program's own collections,
    /// factories, repositories and XML sources, saving into a temporary data folder.
    /// </summary>
    public class MaterialsLibraryTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "materials-" + Guid.NewGuid());
        private readonly ISettingsLocalization _settings = Fake.Of<ISettingsLocalization>(new { });
        private readonly MeasurementConverter _converter;
        private readonly ConvertMeasurementToText _text;
        private readonly MaterialValueCalculator _calculator = new MaterialValueCalculator();
        private readonly IUIDFactory _uidFactory = Fake.Of<IUIDFactory>(new { Create = (Func<string>)(() => Guid.NewGuid().ToString()) });
        private readonly IVersion _version = Fake.Of<IVersion>(new { ToString = (Func<string>)(() => "4.0.0.0") });
        private readonly ILorlaLiaEnvironment _environment;
        private readonly EventAggregator _events = new EventAggregator();

        public MaterialsLibraryTests()
        {
            _converter = new MeasurementConverter(_settings);
            _text = new ConvertMeasurementToText(_settings, _converter);
            _environment = Fake.Of<ILorlaLiaEnvironment>(new
            {
                ApplicationSheetMaterialPath = Path.Combine(_folder, "Sheet", "sheets.xml"),
                DefaultSheetMaterialPath = Path.Combine(_folder, "Defaults", "sheets.xml"),
                ApplicationEdgingMaterialPath = Path.Combine(_folder, "Edging", "edging.xml"),
                ApplicationHardwareMaterialPath = Path.Combine(_folder, "Hardware", "hardware.xml"),
            });
        }

        public void Dispose()
        {
            if (Directory.Exists(_folder))
                Directory.Delete(_folder, true);
        }

        private SheetMaterialFactory SheetFactory()
        {
            return new SheetMaterialFactory(_text, _uidFactory, new SheetSizesFactory(Fake.Of<ISettingsOptimizer>(new { }), _environment), _settings, _calculator);
        }

        private SheetMaterials Sheets()
        {
            return new SheetMaterials(_text, _settings, _calculator);
        }

        private SheetMaterialRepository SheetRepository()
        {
            var source = new XmlFileSheetMaterialRepositorySource(_text, _settings, _version, _calculator, new LorlaLiaXElement());
            return new SheetMaterialRepository(source, _environment, _events);
        }

        private EdgingMaterialFactory EdgingFactory()
        {
            return new EdgingMaterialFactory(_text, _converter, _uidFactory, new UniqueMaterialNameGenerator<IEdgingMaterial>());
        }

        private EdgingMaterialRepository EdgingRepository()
        {
            var source = new XmlFileEdgingMaterialRepositorySource(_text, _converter, _version, new LorlaLiaXElement());
            return new EdgingMaterialRepository(source, _environment, _events);
        }

        private HardwareMaterials Hardware()
        {
            var generator = new UniqueMaterialNameGenerator<IHardwareMaterial>();
            return new HardwareMaterials(new HardwareMaterialFactory(_uidFactory, generator), generator);
        }

        private HardwareMaterialRepository HardwareRepository()
        {
            return new HardwareMaterialRepository(new XmlFileHardwareMaterialRepositorySource(_version, new LorlaLiaXElement()), _environment, _events);
        }

        [Fact]
        public void SheetMaterials_AddChangeRemoveSaveAndLoad()
        {
            var factory = SheetFactory();
            var sheets = Sheets();
            var repository = SheetRepository();
            var updates = 0;
            _events.GetEvent<LorlaLia.EventAggregation.MaterialsUpdatedEvent>().Subscribe(o => updates++);

            var oak = factory.Create();
            oak.Name = "Oak";
            oak.Thickness = 18;
            oak.Size.SetLength(2440);
            oak.Size.SetWidth(1220);
            oak.PricePerSquareMillimeter = 0.00001m;
            oak.HasGrain = true;
            oak.SubSheets.Add(new SheetSizeFactory().Create(1200, 600, 0, 3));
            sheets.Add(oak.UID, oak);
            var pine = factory.Create();
            pine.Name = "Pine";
            sheets.Add(pine.UID, pine);

            var edited = factory.CopyExisting(oak);
            edited.Name = "Oak veneer";
            sheets.Update(edited);
            sheets.Remove(pine.UID);
            repository.SaveMaterials(sheets);

            var loaded = Sheets();
            repository.LoadMaterials(loaded);

            var material = Assert.Single(loaded);
            Assert.Equal(1, updates);
            Assert.Equal(oak.UID, material.UID);
            Assert.Equal("Oak veneer", material.Name);
            Assert.Equal(18, material.Thickness);
            Assert.Equal(2440, material.Size.Length);
            Assert.Equal(1220, material.Size.Width);
            Assert.Equal(0.00001m, material.PricePerSquareMillimeter);
            Assert.Equal(29.768m, material.PricePerFullSheet);
            Assert.True(material.HasGrain);
            var subSheet = Assert.Single(material.SubSheets);
            Assert.Equal(new[] { 1200d, 600d, 3d }, new[] { subSheet.Length, subSheet.Width, subSheet.Quantity });
        }

        [Fact]
        public void EdgingMaterials_AddChangeRemoveSaveAndLoad()
        {
            var factory = EdgingFactory();
            var edging = new EdgingMaterials(factory);
            var repository = EdgingRepository();

            var white = factory.Create();
            white.Name = "White ABS";
            white.Width = 22;
            white.Thickness = 2;
            white.RollLength = 100000;
            white.PricePerMillimeter = 0.002m;
            white.PriceMethod = EdgingPricingMethod.PerRoll;
            white.Tax1Apply = false;
            edging.Add(white);
            var copy = edging.Duplicate(white);
            copy.Width = 45;
            edging.Update(copy);
            edging.Remove(white.UID);
            repository.SaveMaterials(edging);

            var loaded = new EdgingMaterials(factory);
            repository.LoadMaterials(loaded);

            var material = Assert.Single(loaded);
            Assert.Equal(copy.UID, material.UID);
            Assert.NotEqual(white.UID, material.UID);
            Assert.Equal("White ABS (1)", material.Name);
            Assert.Equal(new[] { 45d, 2d, 100000d }, new[] { material.Width, material.Thickness, material.RollLength });
            Assert.Equal(0.002m, material.PricePerMillimeter);
            Assert.Equal(EdgingPricingMethod.PerRoll, material.PriceMethod);
            Assert.False(material.Tax1Apply);
        }

        [Fact]
        public void HardwareMaterials_AddChangeRemoveSaveAndLoad()
        {
            var hardware = Hardware();
            var repository = HardwareRepository();

            var hinge = new HardwareMaterialFactory(_uidFactory, new UniqueMaterialNameGenerator<IHardwareMaterial>()).Create();
            hinge.Name = "Hinge";
            hinge.Price = 2.5m;
            hinge.Cost = 1.25m;
            hardware.Add(hinge);
            var handle = hardware.Duplicate(hinge);
            handle.Name = "Handle";
            handle.Tax2Apply = false;
            hardware.Update(handle);
            hardware.Remove(hinge.UID);
            repository.SaveMaterials(hardware);

            var loaded = Hardware();
            repository.LoadMaterials(loaded);

            var material = Assert.Single(loaded);
            Assert.Equal(handle.UID, material.UID);
            Assert.Equal("Handle", material.Name);
            Assert.Equal(2.5m, material.Price);
            Assert.Equal(1.25m, material.Cost);
            Assert.True(material.Tax1Apply);
            Assert.False(material.Tax2Apply);
        }
        [Fact]
        public void Add_AUidThatIsTakenThrowsAndKeepsTheFirstMaterial()
        {
            var sheets = Sheets();
            var first = SheetFactory().Create();
            first.Name = "Oak";
            sheets.Add(first);
            var second = SheetFactory().Create();
            second.UID = first.UID;

            Assert.Throws<ArgumentException>(() => sheets.Add(second.UID, second));

            Assert.Same(first, Assert.Single(sheets));
        }

        [Fact]
        public void Duplicate_ANumberedNameGetsTheNextFreeNumberOfItsBase()
        {
            var hardware = Hardware();
            foreach (var name in new[] { "Hinge", "Hinge (1)" })
                hardware.Add(new HardwareMaterial { UID = name, Name = name });

            var copy = hardware.Duplicate(hardware.GetMaterialByUID("Hinge (1)"));

            Assert.Equal("Hinge (2)", copy.Name);
            Assert.Same(copy, hardware.GetMaterialByUID(copy.UID));
        }

        [Fact]
        public void Copy_EditingASubSheetOfTheCopyLeavesTheOriginal()
        {
            var oak = SheetFactory().Create();
            oak.SubSheets.Add(new SheetSizeFactory().Create(1200, 600, 0, 3));

            SheetFactory().CopyExisting(oak).SubSheets.Single().SetLength(900);

            Assert.Equal(1200, oak.SubSheets.Single().Length);
        }

        [Fact]
        public void GenerateUniqueName_ATakenNameWithABraceGetsANumber()
        {
            var hardware = Hardware();
            hardware.Add(new HardwareMaterial { UID = "1", Name = "Hinge {A}" });

            Assert.Equal("Hinge {A} (1)", new UniqueMaterialNameGenerator<IHardwareMaterial>().GenerateUniqueName("Hinge {A}", hardware));
        }

        [Fact]
        public void MissingEdgingMaterial_AnUnknownNameKeepsItsPlaceholderUidWhenLookedUpAgain()
        {
            var edging = new EdgingMaterials(EdgingFactory());
            var missing = new List<string>();

            edging.GetMaterialByName("Oak Tape", missing);
            edging.GetMaterialByName("Beech Tape", missing);

            Assert.Equal("0", edging.GetMaterialByName("OAK TAPE", missing).UID);
        }

        [Fact]
        public void MissingSheetMaterial_UnknownUidsAndNames()
        {
            var sheets = Sheets();
            var missing = new List<string>();

            Assert.Null(sheets.TryGetMaterialByUID("unknown"));
            Assert.Null(sheets.TryGetMaterialByUID(null));
            Assert.Equal("", sheets.GetMaterialNameByUID("unknown"));
            Assert.Throws<InvalidUIDException>(() => sheets.GetMaterialByUID(" "));
            var first = sheets.GetMaterialByName("Oak Ply", missing);
            sheets.GetMaterialByName("OAK PLY", missing);

            Assert.Equal(new[] { "oak ply" }, missing);
            Assert.Equal("", first.Name);
            Assert.Empty(sheets);
        }

        [Fact]
        public void MissingHardwareMaterial_TheUnknownNameLooksUpAsNoMaterial()
        {
            var hardware = Hardware();

            var name = hardware.GetMaterialNameByUID("unknown");

            Assert.Equal("Unknown Hardware Material", name);
            Assert.Null(hardware.GetMaterialByName(name));
        }

        /// <summary>
        /// The no-edging label comes from the hidden string table of LorlaLia.Languages, whose blob
        /// is not in the project, so naming an unknown edging stops there.
        /// </summary>
        [Fact]
        public void MissingEdgingMaterial_StopsAtTheHiddenNoEdgingLabel()
        {
            var edging = new EdgingMaterials(EdgingFactory());

            Assert.Null(edging.TryGetMaterialByUID("unknown"));
            var exception = Assert.Throws<TypeInitializationException>(() => edging.GetMaterialNameByUID("unknown"));
            Assert.Equal("Embedded.EncodedStringTable", exception.TypeName);
        }

        [Fact]
        public void MissingSheetMaterialsIdentifier_ReportsAMaterialUnlessBothUidAndNameAreKnown()
        {
            var sheets = Sheets();
            var oak = SheetFactory().Create();
            oak.Name = "Oak";
            sheets.Add(oak);
            var identifier = new MissingSheetMaterialsIdentifier(sheets);
            var result = new MissingMaterialsFactory().Create();

            identifier.GetMissingSheetMaterials(result, "Oak", oak.UID);
            identifier.GetMissingSheetMaterials(result, "", "gone");
            identifier.GetMissingSheetMaterials(result, "Birch", oak.UID);
            identifier.GetMissingSheetMaterials(result, "Birch", oak.UID);

            var lookup = Assert.Single(result.SheetMaterials);
            Assert.Equal(new[] { "Birch", oak.UID }, new[] { lookup.Name, lookup.UID });
        }

        [Fact]
        public void LoadMaterials_WithoutAFileEmptiesTheLibrary()
        {
            var sheets = Sheets();
            sheets.Add(SheetFactory().Create());

            SheetRepository().LoadMaterials(sheets);

            Assert.Empty(sheets);
        }

        [Fact]
        public void UpdateFromDefaults_AddsTheDefaultsWhoseNamesAreMissingAndSaves()
        {
            var defaults = Sheets();
            foreach (var name in new[] { "Oak", "Birch" })
            {
                var material = SheetFactory().Create();
                material.Name = name;
                defaults.Add(material);
            }
            new XmlFileSheetMaterialRepositorySource(_text, _settings, _version, _calculator, new LorlaLiaXElement())
                .Save(defaults, _environment.DefaultSheetMaterialPath);
            var sheets = Sheets();
            var oak = SheetFactory().Create();
            oak.Name = "Oak";
            sheets.Add(oak);

            SheetRepository().UpdateFromDefaults(sheets);
            var loaded = Sheets();
            SheetRepository().LoadMaterials(loaded);

            Assert.Equal(new[] { "Birch", "Oak" }, loaded.Select(m => m.Name).OrderBy(n => n));
            Assert.Equal(oak.UID, loaded.GetMaterialByName("Oak").UID);
        }

        [Fact]
        public void SheetWithoutASize_PricesAFullSheetAtNothingUntilBothSidesAreSet()
        {
            var oak = SheetFactory().Create();
            oak.PricePerSquareMillimeter = 0.00001m;

            Assert.Equal(0m, oak.PricePerFullSheet);
            oak.Size.SetLength(2440);
            Assert.Equal(0m, oak.PricePerFullSheet);
            oak.Size.SetWidth(1220);
            Assert.Equal(29.768m, oak.PricePerFullSheet);
        }
    }
}
