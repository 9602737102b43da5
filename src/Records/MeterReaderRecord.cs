/*
 * A reading record, whose Id is generated when it is stored.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.MeterReader.Records;

public class MeterReaderRecord : AggregateRoot<Guid>;
