/*
 * Writes hardware materials to the file at the given path, in the same way as the sheet and edging
 * writers.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Materials.Interfaces {

    public interface IHardwareTypeWriter {

        void WriteHardware(string path, IEnumerable<IHardwareMaterial> hardwareTypes);
    }
}
