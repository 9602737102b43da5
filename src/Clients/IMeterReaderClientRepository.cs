/*
 * Stores and reads back meter clients.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.MeterReader.Clients;

// ReSharper disable once InconsistentNaming
public interface IMeterReaderClientRepository : IRepository<MeterReaderClient, Guid>;
