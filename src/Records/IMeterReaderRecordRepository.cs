/*
 * Stores and reads back reading records.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.MeterReader.Records;

// ReSharper disable once InconsistentNaming
public interface IMeterReaderRecordRepository : IRepository<MeterReaderRecord, Guid>;
