-- Dados de partida do substituto do servidor da prefeitura (stubs/wsoffline).
-- Usuários: contribuinte / senha123 (um prestador) e admin / admin123 (escritório, adm SIM).
CREATE TABLE usuarios (prf, prfn, prfc, prfs, prfe, prfdecr, usr, usrn, cnpj, cnpjn, usrie, usrim, usrlgr, usrnum,
    usrcpl, usrbai, usrcid, usrest, usrcep, adm, ss, ccv, tra, mtg, loc, prs, ott, ctb, fin, aut, nfe, pdsc, snh);
CREATE TABLE itens (prf, usr, leg_cod, leg_nom, leg_loc, leg_obs, leg_ori, leg_alq, tmst);
CREATE TABLE itensall (prf, leg_cod, leg_nom, leg_loc, leg_obs, leg_ori, leg_alq, tmst);
CREATE TABLE cidades (cod, nom, est, tmst);
CREATE TABLE tipodoc (prf, cod, nom, tmst);
CREATE TABLE tomadores (prf, usr, cod, nom, lgr, num, cpl, bai, cid, cidn, est, cep, ddd, fon, eml, ie, im, tmst);
CREATE TABLE prestadores (prf, usr, cod, nom, lgr, num, cpl, bai, cid, cidn, est, cep, ddd, fon, eml, ie, im, sna, tmst);
CREATE TABLE formularios (prf, usr, ctr, nff, dtl, imp, ent, ano, mes, cnc, nla, tmst);
CREATE TABLE conjugados (prf, usr, ctr, ser, nff, dtl, imp, ent, ano, mes, cnc, nla, tmst);
CREATE TABLE contribuintes (usr, tipo, cod, nom, tmst);
CREATE TABLE notas (prf, usr, ctr, cnpj, cnpjn, dat, val, iss, usuario, tmst);
CREATE TABLE declaracoes (tipo, prf, usr, ano, mes, ctr, ser, cnpj, dat, val, iss, tmst);

INSERT INTO usuarios VALUES ('0001', 'PREFEITURA MUNICIPAL DE EXEMPLO', '01.234.567/0001-00', 'SECRETARIA DA FAZENDA',
    'RUA DA PREFEITURA, 100', 'DECRETO 100/2010', 'contribuinte', 'JOSE DA SILVA', '11.222.333/0001-81', 'EMPRESA EXEMPLO LTDA',
    '123456', '7890', 'RUA DAS FLORES', '10', 'SALA 2', 'CENTRO', 'EXEMPLO', 'SP', '01001-000',
    'NAO', 'NAO', 'NAO', 'NAO', 'NAO', 'NAO', 'SIM', 'NAO', 'NAO', 'NAO', 'NAO', 'SIM', '10.00', 'senha123');
INSERT INTO usuarios VALUES ('0001', 'PREFEITURA MUNICIPAL DE EXEMPLO', '01.234.567/0001-00', 'SECRETARIA DA FAZENDA',
    'RUA DA PREFEITURA, 100', 'DECRETO 100/2010', 'admin', 'ESCRITORIO CONTABIL', '22.333.444/0001-81', 'CONTABIL EXEMPLO LTDA',
    '654321', '0987', 'AVENIDA BRASIL', '200', '', 'CENTRO', 'EXEMPLO', 'SP', '01002-000',
    'SIM', 'NAO', 'NAO', 'NAO', 'NAO', 'NAO', 'SIM', 'NAO', 'SIM', 'NAO', 'NAO', 'SIM', '5.00', 'admin123');

INSERT INTO itens VALUES ('0001', '11.222.333/0001-81', '01.01', 'ANALISE E DESENVOLVIMENTO DE SISTEMAS', '', '', 'SIM', '2.00', '2024-01-10 08:00:00');
INSERT INTO itens VALUES ('0001', '11.222.333/0001-81', '07.02', 'EXECUCAO DE OBRAS DE CONSTRUCAO CIVIL', '', '', 'NAO', '5.00', '2024-01-10 08:00:00');
INSERT INTO itens VALUES ('0001', '11.222.333/0001-81', '17.01', 'ASSESSORIA OU CONSULTORIA', '', '', 'SIM', '5.00', '2024-01-10 08:00:00');
INSERT INTO itens VALUES ('0001', '22.333.444/0001-81', '17.19', 'CONTABILIDADE', '', '', 'SIM', '3.00', '2024-01-10 08:00:00');
INSERT INTO itensall VALUES ('0001', '01.01', 'ANALISE E DESENVOLVIMENTO DE SISTEMAS', '', '', 'SIM', '2.00', '2024-01-10 08:00:00');
INSERT INTO itensall VALUES ('0001', '07.02', 'EXECUCAO DE OBRAS DE CONSTRUCAO CIVIL', '', '', 'NAO', '5.00', '2024-01-10 08:00:00');
INSERT INTO itensall VALUES ('0001', '17.01', 'ASSESSORIA OU CONSULTORIA', '', '', 'SIM', '5.00', '2024-01-10 08:00:00');
INSERT INTO itensall VALUES ('0001', '17.19', 'CONTABILIDADE', '', '', 'SIM', '3.00', '2024-01-10 08:00:00');

INSERT INTO cidades VALUES ('0101', 'CAMPINAS', 'SP', '2024-01-10 08:00:00');
INSERT INTO cidades VALUES ('0102', 'SANTOS', 'SP', '2024-01-10 08:00:00');
INSERT INTO cidades VALUES ('0201', 'CURITIBA', 'PR', '2024-01-10 08:00:00');
INSERT INTO tipodoc VALUES ('0001', '01', 'NOTA FISCAL', '2024-01-10 08:00:00');
INSERT INTO tipodoc VALUES ('0001', '02', 'RECIBO', '2024-01-10 08:00:00');

INSERT INTO tomadores VALUES ('0001', '11.222.333/0001-81', '33.444.555/0001-81', 'COMERCIO ALFA LTDA', 'RUA UM', '1', '', 'CENTRO',
    '0101', 'CAMPINAS', 'SP', '13010-000', '19', '32320000', 'alfa@exemplo.com.br', '1111', '2222', '2024-01-10 08:00:00');
INSERT INTO tomadores VALUES ('0001', '11.222.333/0001-81', '111.444.777-35', 'MARIA DE SOUZA', 'RUA DOIS', '22', 'CASA', 'JARDIM',
    '0102', 'SANTOS', 'SP', '11010-000', '13', '32210000', 'maria@exemplo.com.br', '', '', '2024-01-10 08:00:00');
INSERT INTO prestadores VALUES ('0001', '11.222.333/0001-81', '44.555.666/0001-81', 'SERVICOS BETA LTDA', 'RUA TRES', '3', '', 'CENTRO',
    '0201', 'CURITIBA', 'PR', '80010-000', '41', '33330000', 'beta@exemplo.com.br', '3333', '4444', 'NAO', '2024-01-10 08:00:00');

INSERT INTO formularios VALUES ('0001', '11.222.333/0001-81', '000001', '1', '2024-01-05', 'GRAFICA EXEMPLO', 'SIM', '', '', 'NAO', 'NAO', '2024-01-10 08:00:00');
INSERT INTO formularios VALUES ('0001', '11.222.333/0001-81', '000002', '2', '2024-01-05', 'GRAFICA EXEMPLO', 'SIM', '', '', 'NAO', 'NAO', '2024-01-10 08:00:00');
INSERT INTO conjugados VALUES ('0001', '11.222.333/0001-81', '000001', 'A', '1', '2024-01-05', 'GRAFICA EXEMPLO', 'SIM', '', '', 'NAO', 'NAO', '2024-01-10 08:00:00');

INSERT INTO contribuintes VALUES ('admin', 'ADM', '55.666.777/0001-81', 'PADARIA GAMA LTDA', '2024-01-10 08:00:00');
INSERT INTO contribuintes VALUES ('admin', 'ADM', '66.777.888/0001-81', 'OFICINA DELTA LTDA', '2024-01-10 08:00:00');
INSERT INTO contribuintes VALUES ('admin', 'CTB', '77.888.999/0001-81', 'MERCADO EPSILON LTDA', '2024-01-10 08:00:00');
