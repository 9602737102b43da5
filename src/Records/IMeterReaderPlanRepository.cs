/*
 * Stores and reads back reading plans, with their client loaded on request.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.MeterReader.Records;

// ReSharper disable once InconsistentNaming
public interface IMeterReaderPlanRepository : IRepository<MeterReaderPlan, Guid>;
