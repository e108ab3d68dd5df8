CREATE TABLE TipLiqui (
	TLId char(1) NOT NULL PRIMARY KEY,
	TLDesc char(20) NULL
);
CREATE TABLE HisLiq (
	HLCorLiq int NOT NULL PRIMARY KEY,
	HLTLId char(1) NOT NULL REFERENCES TipLiqui (TLId),
	HLPendient char(1) NOT NULL,
	HLFch datetime NOT NULL,
	HLFecPago datetime NOT NULL,
	HLFchRE datetime NOT NULL,
	HLDesc char(40) NOT NULL,
	HLCoti decimal(12,4) NOT NULL
);
